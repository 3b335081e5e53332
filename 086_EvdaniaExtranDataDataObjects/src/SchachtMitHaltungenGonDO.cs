/*
 * Builds and maintains a derived table with one row per SchachtDO. Each row lists up to four
 * connected RohrDO pipes with their invert height, height above the shaft floor and angle in gon
 * and degrees. CreateSchachtliste or CreateRegelschachtTabelle first clears the old rows, then
 * builds each new row through SetNew, and finally subscribes to the system's AddingEntity and
 * DeletedEntity events so rows follow shafts as they are added and removed; RemoveSchachtliste
 * undoes both. SetNew calls GetHaltungen, which picks one outlet, gets every other pipe's angle
 * from the shaft and sorts by angle, then fills the four slots, the stored angles and the slot
 * labels. Most other columns are recomputed from the referenced objects on every read, and each
 * name/reference pair is kept in step by its setters and checked by static validation rules.
 */
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Simulation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Business.Framework;
using Evdania.Basestructures.Enums;
using Evdania.Basestructures;

namespace Evdania.Extran.Data.DataObjects
{
    #region Classes

    /// <summary>
    /// Each row mirrors one SchachtDO. The only values stored on the row are the shaft and pipe
    /// names with their references, Materialart, the four slot labels and the four angles. All
    /// other columns are read live from the shaft or pipe on each access, so later edits to those
    /// objects show up without rebuilding the row.
    /// </summary>
    [Serializable]
    [Description("")]
    public class SchachtMitHaltungenGonDO : EvdaniaObjektDO
    {
        #region Attributes

        /// <summary>
        /// Name of the referenced SchachtDO. The Schacht setter and CheckReferences resolve
        /// m_SchachtRef from it, and the SchachtRef setter writes it back through SetReference, so
        /// the two fields are meant to change together.
        /// </summary>
        protected string m_Schacht;
        private SchachtDO m_SchachtRef;
        /// <summary>
        /// Static rules are shared by all rows. Each is created in the static constructor and run
        /// against this instance after every assignment of its name or reference, and again in
        /// CheckReferences.
        /// </summary>
        public static ValidationRule<SchachtMitHaltungenGonDO> ruleSchachtMitHaltungenGonSchachtRef;
        /// <summary>
        /// Free text stored only on the row; unlike H1_Materialart to H4_Materialart it is not read
        /// from any referenced object.
        /// </summary>
        protected string m_Materialart;
        /// <summary>
        /// The four Haltung name/reference pairs hold the pipe slots in the order GetHaltungen
        /// returned at SetNew: normally the chosen outlet first, then the other pipes by ascending
        /// angle, with a pipe that has no angle sorting ahead of the outlet. Any slot may be null.
        /// </summary>
        protected string m_Haltung1;
        private RohrDO m_Haltung1Ref;
        public static ValidationRule<SchachtMitHaltungenGonDO> ruleSchachtMitHaltungenGonHaltung1Ref;
        protected string m_Haltung2;
        private RohrDO m_Haltung2Ref;
        public static ValidationRule<SchachtMitHaltungenGonDO> ruleSchachtMitHaltungenGonHaltung2Ref;
        protected string m_Haltung3;
        private RohrDO m_Haltung3Ref;
        public static ValidationRule<SchachtMitHaltungenGonDO> ruleSchachtMitHaltungenGonHaltung3Ref;
        protected string m_Haltung4;
        private RohrDO m_Haltung4Ref;
        public static ValidationRule<SchachtMitHaltungenGonDO> ruleSchachtMitHaltungenGonHaltung4Ref;
        /// <summary>
        /// Slot labels written by SetNamen; plain stored strings with no trimming, reference sync
        /// or rule.
        /// </summary>
        protected string m_H1_Name;
        protected string m_H2_Name;
        protected string m_H3_Name;
        protected string m_H4_Name;
        /// <summary>
        /// Class-level rule: an error when the shaft has more than four exact-type RohrDO pipes,
        /// matching the four slots this row can show.
        /// </summary>
        public static ValidationRule<SchachtMitHaltungenGonDO> ruleSchachtMitHaltungenGon;
        /// <summary>
        /// Angles in gon for the four slots. Only SetNew writes them, from the RohrGon at the same
        /// list index as the slot. Assigning Haltung1Ref to Haltung4Ref later leaves them
        /// unchanged, so an angle can stop matching its slot's pipe. An empty slot keeps null.
        /// </summary>
        private double? Neugrad1;
        private double? Neugrad2;
        private double? Neugrad3;
        private double? Neugrad4;

        #endregion Attributes

        #region Methods

        public override int GetHelpId()
        {
            return 0;
        }

        #region properties material

        /// <summary>
        /// Name of the shaft this row describes. Every assignment re-resolves SchachtRef by name
        /// and rechecks the reference rule, even when the value did not change.
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_Schacht", -1, false, true, true, false, true, 30, true)]
        public string Schacht
        {
            get
            { return this.m_Schacht; }
            set
            {
                bool value_changed = false;
                // trim string valued property
                if (EvdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }

                // The comparison uses the trimmed value. For example, assigning "S1  " over "S1"
                // with trimming on counts as unchanged and raises no events, but the reference is
                // still re-resolved below.
                if (value != this.m_Schacht)
                {
                    this.m_Schacht = value;
                    value_changed = true;
                }
                // Started is raised after the field already holds the new value, so start
                // listeners see the new name.
                if (value_changed)
                {
                    this.NotifyPropertyChangedStarted("Schacht");
                }
                // synchronize reference
                this.SetReferenceName<SchachtDO>(ref this.m_SchachtRef, this.m_Schacht);
                // checks the rule ruleSchachtMitHaltungenGonSchachtRef for relation to reference property SchachtRef
                ruleSchachtMitHaltungenGonSchachtRef.IsValid(this);

                // Changed is raised for both Schacht and SchachtRef because the reference may have
                // moved with the name; Finished comes last. None of the three is raised when the
                // name was unchanged.
                if (value_changed)
                {
                    this.NotifyPropertyChanged("Schacht");
                    this.NotifyPropertyChanged("SchachtRef");
                    this.NotifyPropertyChangedFinished("Schacht");
                }
            }
        }

        #endregion properties material

        #region properties reference

        /// <summary>
        /// A reference
        /// </summary>
        [Description("Referenz")]
        public SchachtDO SchachtRef
        {
            get { return this.m_SchachtRef; }
            // Assigning a reference also rewrites m_Schacht, because SetReference receives both
            // fields by ref. old_value keeps the previous name so that a Schacht change event is
            // raised only if the name actually moved.
            set
            {
                // ref_changed is decided before SetReference runs, so the events compare the
                // incoming reference against the one held before this call.
                bool ref_changed = (value != this.m_SchachtRef);
                if (ref_changed)
                {
                    this.NotifyPropertyChangedStarted("SchachtRef");
                }
                string old_value = this.m_Schacht;
                SetReference(ref m_SchachtRef, ref m_Schacht, value);
                // checks the rule ruleSchachtMitHaltungenGonSchachtRef for relation to material property Schacht
                ruleSchachtMitHaltungenGonSchachtRef.IsValid(this);
                // Event order is SchachtRef Changed, then SchachtRef Finished, then Schacht
                // Changed if the name differs. Schacht gets no Started or Finished of its own on
                // this path.
                if (ref_changed)
                {
                    this.NotifyPropertyChanged("SchachtRef");
                    this.NotifyPropertyChangedFinished("SchachtRef");
                    if (old_value != this.m_Schacht)
                    {
                        this.NotifyPropertyChanged("Schacht");
                    }

                }
            }
        }

        #endregion properties reference

        #region properties calculated

        /// <summary>
        /// X-Koordinate
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_XKoordinate", 4, true, true, false, true, false, -1, true)]
        public double? XKoordinate
        {
            // Declared nullable but never null. With no SchachtRef, or a null coordinate on it,
            // CalcXKoordinate yields 0.
            get
            { return this.CalcXKoordinate(); }
        }

        /// <summary>
        /// Y-Koordinate
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_YKoordinate", 4, true, true, false, true, false, -1, true)]
        public double? YKoordinate
        {
            // Same as XKoordinate: 0 rather than null when no shaft or coordinate is present.
            get
            { return this.CalcYKoordinate(); }
        }

        /// <summary>
        /// Durchmesser
        /// </summary>
        [Description("")]
        [UnitAttribute("mm", "mm", "Millimeter ")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_Durchmesser", -1, true, true, false, true, false, -1, true)]
        public int? Durchmesser
        {
            // Also never null; CalcDurchmesser falls back to 0.
            get
            { return CalcDurchmesser(); }
        }

        /// <summary>
        /// Deckelhoehe
        /// </summary>
        [Description("")]
        [UnitAttribute("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_Deckelhoehe", 3, false, true, false, true, false, -1, true)]
        public double Deckelhoehe
        {
            // Read through on each access, so edits to the shaft show up at once; 0 when no shaft
            // is referenced.
            get
            { return this.CalcDeckelhoehe(); }
        }

        /// <summary>
        /// Sohlhoehe
        /// </summary>
        [Description("")]
        [UnitAttribute("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_Sohlhoehe", 3, false, true, false, true, false, -1, true)]
        public double Sohlhoehe
        {
            get
            { return this.CalcSohlhoehe(); }
        }

        /// <summary>
        /// Schachttiefe
        /// </summary>
        [Description("")]
        [UnitAttribute("m", "m", "Meter ")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_Schachttiefe", 2, false, true, false, true, false, -1, true)]
        public double Schachttiefe
        {
            // Derived from the shaft's two heights and rounded to centimetres; see
            // CalcSchachttiefe.
            get
            { return this.CalcSchachttiefe(); }
        }

        /// <summary>
        /// Kanalart
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_Kanalart", -1, false, true, false, true, false, -1, true)]
        public EKanalart Kanalart
        {
            get
            { return this.CalcKanalart(); }
        }

        /// <summary>
        /// Materialart
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_Materialart", -1, false, true, false, false, false, -1, true)]
        public string Materialart
        {
            get
            { return this.m_Materialart; }
            // Unlike the name properties, this setter runs no trimming, reference sync or rule
            // check. It only raises the three change events when the value differs.
            set
            {
                bool value_changed = false;

                if (value != this.m_Materialart)
                {
                    this.m_Materialart = value;
                    value_changed = true;
                }
                if (value_changed)
                {
                    this.NotifyPropertyChangedStarted("Materialart");
                }

                if (value_changed)
                {
                    this.NotifyPropertyChanged("Materialart");
                    this.NotifyPropertyChangedFinished("Materialart");
                }
            }
        }

        /// <summary>
        /// Zusatztext_1
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_Zusatztext_1", -1, false, true, false, true, false, -1, true)]
        public string Zusatztext_1
        {
            get
            { return this.CalcZusatztext_1(); }
        }

        /// <summary>
        /// Zusatztext_2
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_Zusatztext_2", -1, false, true, false, true, false, -1, true)]
        public string Zusatztext_2
        {
            get
            { return this.CalcZusatztext_2(); }
        }

        /// <summary>
        /// Planungsstatus
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_Planungsstatus", -1, false, true, false, true, false, -1, true)]
        public EPlanungsstatus Planungsstatus
        {
            get
            { return this.CalcPlanungsstatus(); }
        }

        /// <summary>
        /// DruckdichterDeckel
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_DruckdichterDeckel", -1, false, true, false, true, false, -1, true)]
        public bool DruckdichterDeckel
        {
            get
            { return this.CalcDruckdichterDeckel(); }
        }

        /// <summary>
        /// AnzahlHaltungen
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_AnzahlHaltungen", -1, false, true, false, true, false, -1, true)]
        public int AnzahlHaltungen
        {
            // Also the value the class rule tests in Validate and ValidateClass.
            get
            { return this.CalcAnzahlHaltungen(); }
        }

        /// <summary>
        /// AnzahlSonderbauwerke
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_AnzahlSonderbauwerke", -1, false, true, false, true, false, -1, true)]
        public int AnzahlSonderbauwerke
        {
            // Counted separately from AnzahlHaltungen; see CalcAnzahlSonderbauwerke for the split.
            get
            { return this.CalcAnzahlSonderbauwerke(); }
        }

        /// <summary>
        /// Bemerkung
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_Bemerkung", -1, false, true, false, true, false, 256, true)]
        public string Bemerkung
        {
            // May be null, unlike Zusatztext_1 and Zusatztext_2, which fall back to an empty
            // string.
            get
            { return this.CalcBemerkung(); }
        }

        #endregion properties calculated

        #region properties reference Haltung1

        /// <summary>
        /// Name of the pipe in slot 1. It follows the Schacht pattern: trimmed when enabled,
        /// Haltung1Ref re-resolved by name on every assignment, and the optional slot rule
        /// rechecked.
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_Haltung1", -1, true, true, true, false, true, 30, true)]
        public string Haltung1
        {
            get
            { return this.m_Haltung1; }
            set
            {
                bool value_changed = false;
                // trim string valued property
                if (EvdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }

                // As with Schacht, assigning the same name again raises no events but still
                // re-resolves Haltung1Ref and reruns the rule.
                if (value != this.m_Haltung1)
                {
                    this.m_Haltung1 = value;
                    value_changed = true;
                }
                if (value_changed)
                {
                    this.NotifyPropertyChangedStarted("Haltung1");
                }
                // synchronize reference
                this.SetReferenceName<RohrDO>(ref this.m_Haltung1Ref, this.m_Haltung1);
                // checks the rule ruleSchachtMitHaltungenGonHaltung1Ref for relation to reference property Haltung1Ref
                ruleSchachtMitHaltungenGonHaltung1Ref.IsValid(this);

                if (value_changed)
                {
                    this.NotifyPropertyChanged("Haltung1");
                    this.NotifyPropertyChanged("Haltung1Ref");
                    this.NotifyPropertyChangedFinished("Haltung1");
                }
            }
        }

        /// <summary>
        /// A reference
        /// </summary>
        [Description("Referenz")]
        public RohrDO Haltung1Ref
        {
            get { return this.m_Haltung1Ref; }
            // Same pattern as SchachtRef. SetNew assigns null here when the shaft has no pipe for
            // this slot.
            set
            {
                bool ref_changed = (value != this.m_Haltung1Ref);
                if (ref_changed)
                {
                    this.NotifyPropertyChangedStarted("Haltung1Ref");
                }
                string old_value = this.m_Haltung1;
                // SetReference may rewrite m_Haltung1 to match the new pipe; the comparison with
                // old_value below detects that and raises Haltung1 Changed.
                SetReference(ref m_Haltung1Ref, ref m_Haltung1, value);
                // checks the rule ruleSchachtMitHaltungenGonHaltung1Ref for relation to material property Haltung1
                ruleSchachtMitHaltungenGonHaltung1Ref.IsValid(this);
                if (ref_changed)
                {
                    this.NotifyPropertyChanged("Haltung1Ref");
                    this.NotifyPropertyChangedFinished("Haltung1Ref");
                    if (old_value != this.m_Haltung1)
                    {
                        this.NotifyPropertyChanged("Haltung1");
                    }

                }
            }
        }

        /// <summary>
        /// H1_Materialart
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H1_Materialart", -1, true, true, false, true, false, -1, true)]
        public EMaterialart H1_Materialart
        {
            // Unbekannt when slot 1 is empty.
            get
            { return this.CalcH1_Materialart(); }
        }

        /// <summary>
        /// H1_Typ
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H1_Typ", -1, true, true, false, true, false, -1, true)]
        public EAuslaufZulauf H1_Typ
        {
            // Offen for an empty slot. Otherwise it is Auslauf when the pipe's SchachtObenRef is
            // this row's shaft and Zulauf in every other case.
            get
            { return this.CalcH1_Typ(); }
        }

        /// <summary>
        /// H1_Hoehe
        /// </summary>
        [Description("")]
        [UnitAttribute("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H1_Hoehe", 3, true, true, false, true, false, -1, true)]
        public double? H1_Hoehe
        {
            // Invert height taken from the pipe's lower end for Zulauf and its upper end for
            // Auslauf; null for an empty slot.
            get
            { return this.CalcH1_Hoehe(); }
        }

        /// <summary>
        /// H1_UeberSohle
        /// </summary>
        [Description("")]
        [UnitAttribute("cm", "cm", "")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H1_UeberSohle", 1, true, true, false, true, false, -1, false)]
        public double? H1_UeberSohle
        {
            // Centimetres above the shaft floor; null when slot 1 or the shaft is missing.
            get
            { return this.CalcH1_UeberSohle(); }
        }

        /// <summary>
        /// H1_Nennweite
        /// </summary>
        [Description("")]
        [UnitAttribute("mm", "mm", "Millimeter ")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H1_Nennweite", -1, true, true, false, true, false, -1, true)]
        public string H1_Nennweite
        {
            // Null when slot 1 is empty.
            get
            { return this.CalcH1_Nennweite(); }
        }

        /// <summary>
        /// H1_Profiltyp
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H1_Profiltyp", -1, true, true, false, true, false, -1, true)]
        public EProfiltyp H1_Profiltyp
        {
            // Kreis when slot 1 is empty, so an empty slot is indistinguishable from a circular
            // profile here.
            get
            { return this.CalcH1_Profiltyp(); }
        }

        /// <summary>
        /// H1_Altgrad
        /// </summary>
        [Description("")]
        [UnitAttribute("Grad", "°", "")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H1_Altgrad", 2, true, true, false, true, false, -1, true)]
        public double? H1_Altgrad
        {
            // Degrees derived from the stored gon angle, not from the current Haltung1Ref.
            get
            { return this.CalcH1_Altgrad(); }
        }

        /// <summary>
        /// H1_Neugrad
        /// </summary>
        [Description("")]
        [UnitAttribute("Gon", "gon", "")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H1_Neugrad", 2, true, true, false, true, false, -1, true)]
        public double? H1_Neugrad
        {
            // Fixed at SetNew; it is not recomputed when Haltung1Ref changes later.
            get
            { return this.CalcH1_Neugrad(); }
        }

        /// <summary>
        /// H1_Bemerkung
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H1_Bemerkung", -1, true, true, false, true, false, 256, true)]
        public string H1_Bemerkung
        {
            // Null when slot 1 is empty.
            get
            { return this.CalcH1_Bemerkung(); }
        }

        /// <summary>
        /// H1_Zusatztext_1
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H1_Zusatztext_1", -1, true, true, false, true, false, -1, true)]
        public string H1_Zusatztext_1
        {
            // Null when slot 1 is empty, whereas the shaft's Zusatztext_1 falls back to an empty
            // string.
            get
            { return this.CalcH1_Zusatztext_1(); }
        }

        /// <summary>
        /// H1_Zusatztext_2
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H1_Zusatztext_2", -1, true, true, false, true, false, -1, true)]
        public string H1_Zusatztext_2
        {
            get
            { return this.CalcH1_Zusatztext_2(); }
        }

        #endregion properties reference Haltung1

        #region properties reference Haltung2

        /// <summary>
        /// Name of the pipe in slot 2; same trimming, reference sync and rule check as Haltung1.
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_Haltung2", -1, true, true, true, false, true, 30, true)]
        public string Haltung2
        {
            get
            { return this.m_Haltung2; }
            set
            {
                bool value_changed = false;
                // trim string valued property
                if (EvdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }

                // An unchanged name skips the events but still re-resolves Haltung2Ref below.
                if (value != this.m_Haltung2)
                {
                    this.m_Haltung2 = value;
                    value_changed = true;
                }
                if (value_changed)
                {
                    this.NotifyPropertyChangedStarted("Haltung2");
                }
                // synchronize reference
                this.SetReferenceName<RohrDO>(ref this.m_Haltung2Ref, this.m_Haltung2);
                // checks the rule ruleSchachtMitHaltungenGonHaltung2Ref for relation to reference property Haltung2Ref
                ruleSchachtMitHaltungenGonHaltung2Ref.IsValid(this);

                if (value_changed)
                {
                    this.NotifyPropertyChanged("Haltung2");
                    this.NotifyPropertyChanged("Haltung2Ref");
                    this.NotifyPropertyChangedFinished("Haltung2");
                }
            }
        }

        /// <summary>
        /// A reference
        /// </summary>
        [Description("Referenz")]
        public RohrDO Haltung2Ref
        {
            get { return this.m_Haltung2Ref; }
            set
            {
                // Same pattern as SchachtRef for slot 2. SetNew leaves this null when GetHaltungen
                // returned fewer than two pipes.
                bool ref_changed = (value != this.m_Haltung2Ref);
                if (ref_changed)
                {
                    this.NotifyPropertyChangedStarted("Haltung2Ref");
                }
                string old_value = this.m_Haltung2;
                // SetReference may rewrite m_Haltung2; old_value lets the setter raise Haltung2
                // Changed only when it did.
                SetReference(ref m_Haltung2Ref, ref m_Haltung2, value);
                // checks the rule ruleSchachtMitHaltungenGonHaltung2Ref for relation to material property Haltung2
                ruleSchachtMitHaltungenGonHaltung2Ref.IsValid(this);
                if (ref_changed)
                {
                    this.NotifyPropertyChanged("Haltung2Ref");
                    this.NotifyPropertyChangedFinished("Haltung2Ref");
                    if (old_value != this.m_Haltung2)
                    {
                        this.NotifyPropertyChanged("Haltung2");
                    }

                }
            }
        }

        /// <summary>
        /// H2_Materialart
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H2_Materialart", -1, true, true, false, true, false, -1, true)]
        public EMaterialart H2_Materialart
        {
            // Unbekannt when slot 2 is empty.
            get
            { return this.CalcH2_Materialart(); }
        }

        /// <summary>
        /// H2_Typ
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H2_Typ", -1, true, true, false, true, false, -1, true)]
        public EAuslaufZulauf H2_Typ
        {
            // The type is read live. A second outlet that GetHaltungen did not choose can land in
            // this slot and still read as Auslauf, because its SchachtObenRef is this shaft.
            get
            { return this.CalcH2_Typ(); }
        }

        /// <summary>
        /// H2_Hoehe
        /// </summary>
        [Description("")]
        [UnitAttribute("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H2_Hoehe", 3, true, true, false, true, false, -1, true)]
        public double? H2_Hoehe
        {
            // Null for an empty slot; otherwise taken from the end chosen by H2_Typ.
            get
            { return this.CalcH2_Hoehe(); }
        }

        /// <summary>
        /// H2_UeberSohle
        /// </summary>
        [Description("")]
        [UnitAttribute("cm", "cm", "")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H2_UeberSohle", 1, true, true, false, true, false, -1, false)]
        public double? H2_UeberSohle
        {
            // Null when slot 2 or the shaft is missing.
            get
            { return this.CalcH2_UeberSohle(); }
        }

        /// <summary>
        /// H2_Nennweite
        /// </summary>
        [Description("")]
        [UnitAttribute("mm", "mm", "Millimeter ")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H2_Nennweite", -1, true, true, false, true, false, -1, true)]
        public string H2_Nennweite
        {
            get
            { return this.CalcH2_Nennweite(); }
        }

        /// <summary>
        /// H2_Profiltyp
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H2_Profiltyp", -1, true, true, false, true, false, -1, true)]
        public EProfiltyp H2_Profiltyp
        {
            get
            { return this.CalcH2_Profiltyp(); }
        }

        /// <summary>
        /// H2_Altgrad
        /// </summary>
        [Description("")]
        [UnitAttribute("Grad", "°", "")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H2_Altgrad", 2, true, true, false, true, false, -1, true)]
        public double? H2_Altgrad
        {
            // Degrees from the stored slot 2 angle.
            get
            { return this.CalcH2_Altgrad(); }
        }

        /// <summary>
        /// H2_Neugrad
        /// </summary>
        [Description("")]
        [UnitAttribute("Gon", "gon", "")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H2_Neugrad", 2, true, true, false, true, false, -1, true)]
        public double? H2_Neugrad
        {
            // Fixed at SetNew, like H1_Neugrad.
            get
            { return this.CalcH2_Neugrad(); }
        }

        /// <summary>
        /// H2_Bemerkung
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H2_Bemerkung", -1, true, true, false, true, false, 256, true)]
        public string H2_Bemerkung
        {
            get
            { return this.CalcH2_Bemerkung(); }
        }

        /// <summary>
        /// H2_Zusatztext_1
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H2_Zusatztext_1", -1, true, true, false, true, false, -1, true)]
        public string H2_Zusatztext_1
        {
            get
            { return this.CalcH2_Zusatztext_1(); }
        }

        /// <summary>
        /// H2_Zusatztext_2
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H2_Zusatztext_2", -1, true, true, false, true, false, -1, true)]
        public string H2_Zusatztext_2
        {
            get
            { return this.CalcH2_Zusatztext_2(); }
        }

        #endregion properties reference Haltung2

        #region properties reference Haltung3

        /// <summary>
        /// Name of the pipe in slot 3; same behaviour as Haltung1.
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_Haltung3", -1, true, true, true, false, true, 30, true)]
        public string Haltung3
        {
            get
            { return this.m_Haltung3; }
            set
            {
                bool value_changed = false;
                // trim string valued property
                if (EvdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }

                // Re-resolution and the rule check run below even if the name is unchanged.
                if (value != this.m_Haltung3)
                {
                    this.m_Haltung3 = value;
                    value_changed = true;
                }
                if (value_changed)
                {
                    this.NotifyPropertyChangedStarted("Haltung3");
                }
                // synchronize reference
                this.SetReferenceName<RohrDO>(ref this.m_Haltung3Ref, this.m_Haltung3);
                // checks the rule ruleSchachtMitHaltungenGonHaltung3Ref for relation to reference property Haltung3Ref
                ruleSchachtMitHaltungenGonHaltung3Ref.IsValid(this);

                if (value_changed)
                {
                    this.NotifyPropertyChanged("Haltung3");
                    this.NotifyPropertyChanged("Haltung3Ref");
                    this.NotifyPropertyChangedFinished("Haltung3");
                }
            }
        }

        /// <summary>
        /// A reference
        /// </summary>
        [Description("Referenz")]
        public RohrDO Haltung3Ref
        {
            get { return this.m_Haltung3Ref; }
            set
            {
                // Same pattern as SchachtRef for slot 3; null when fewer than three pipes were
                // found.
                bool ref_changed = (value != this.m_Haltung3Ref);
                if (ref_changed)
                {
                    this.NotifyPropertyChangedStarted("Haltung3Ref");
                }
                string old_value = this.m_Haltung3;
                // SetReference may rewrite m_Haltung3; old_value is compared afterwards.
                SetReference(ref m_Haltung3Ref, ref m_Haltung3, value);
                // checks the rule ruleSchachtMitHaltungenGonHaltung3Ref for relation to material property Haltung3
                ruleSchachtMitHaltungenGonHaltung3Ref.IsValid(this);
                if (ref_changed)
                {
                    this.NotifyPropertyChanged("Haltung3Ref");
                    this.NotifyPropertyChangedFinished("Haltung3Ref");
                    if (old_value != this.m_Haltung3)
                    {
                        this.NotifyPropertyChanged("Haltung3");
                    }

                }
            }
        }

        /// <summary>
        /// H3_Materialart
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H3_Materialart", -1, true, true, false, true, false, -1, true)]
        public EMaterialart H3_Materialart
        {
            get
            { return this.CalcH3_Materialart(); }
        }

        /// <summary>
        /// H3_Typ
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H3_Typ", -1, true, true, false, true, false, -1, true)]
        public EAuslaufZulauf H3_Typ
        {
            // Read live from Haltung3Ref through Calc_Typ.
            get
            { return this.CalcH3_Typ(); }
        }

        /// <summary>
        /// H3_Hoehe
        /// </summary>
        [Description("")]
        [UnitAttribute("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H3_Hoehe", 3, true, true, false, true, false, -1, true)]
        public double? H3_Hoehe
        {
            get
            { return this.CalcH3_Hoehe(); }
        }

        /// <summary>
        /// H3_UeberSohle
        /// </summary>
        [Description("")]
        [UnitAttribute("cm", "cm", "")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H3_UeberSohle", 1, true, true, false, true, false, -1, false)]
        public double? H3_UeberSohle
        {
            // Null when slot 3 or the shaft is missing.
            get
            { return this.CalcH3_UeberSohle(); }
        }

        /// <summary>
        /// H3_Nennweite
        /// </summary>
        [Description("")]
        [UnitAttribute("mm", "mm", "Millimeter ")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H3_Nennweite", -1, true, true, false, true, false, -1, true)]
        public string H3_Nennweite
        {
            get
            { return this.CalcH3_Nennweite(); }
        }

        /// <summary>
        /// H3_Profiltyp
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H3_Profiltyp", -1, true, true, false, true, false, -1, true)]
        public EProfiltyp H3_Profiltyp
        {
            get
            { return this.CalcH3_Profiltyp(); }
        }

        /// <summary>
        /// H3_Altgrad
        /// </summary>
        [Description("")]
        [UnitAttribute("Grad", "°", "")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H3_Altgrad", 2, true, true, false, true, false, -1, true)]
        public double? H3_Altgrad
        {
            // Degrees from the stored slot 3 angle.
            get
            { return this.CalcH3_Altgrad(); }
        }

        /// <summary>
        /// H3_Neugrad
        /// </summary>
        [Description("")]
        [UnitAttribute("Gon", "gon", "")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H3_Neugrad", 2, true, true, false, true, false, -1, true)]
        public double? H3_Neugrad
        {
            // Fixed at SetNew.
            get
            { return this.CalcH3_Neugrad(); }
        }

        /// <summary>
        /// H3_Bemerkung
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H3_Bemerkung", -1, true, true, false, true, false, 256, true)]
        public string H3_Bemerkung
        {
            get
            { return this.CalcH3_Bemerkung(); }
        }

        /// <summary>
        /// H3_Zusatztext_1
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H3_Zusatztext_1", -1, true, true, false, true, false, -1, true)]
        public string H3_Zusatztext_1
        {
            get
            { return this.CalcH3_Zusatztext_1(); }
        }

        /// <summary>
        /// H3_Zusatztext_2
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H3_Zusatztext_2", -1, true, true, false, true, false, -1, true)]
        public string H3_Zusatztext_2
        {
            get
            { return this.CalcH3_Zusatztext_2(); }
        }

        #endregion properties reference Haltung3

        #region properties reference Haltung4

        /// <summary>
        /// Name of the pipe in slot 4; same behaviour as Haltung1.
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_Haltung4", -1, false, true, true, false, true, 30, true)]
        public string Haltung4
        {
            get
            { return this.m_Haltung4; }
            set
            {
                bool value_changed = false;
                // trim string valued property
                if (EvdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }

                // Re-resolution and the rule check run below even if the name is unchanged.
                if (value != this.m_Haltung4)
                {
                    this.m_Haltung4 = value;
                    value_changed = true;
                }
                if (value_changed)
                {
                    this.NotifyPropertyChangedStarted("Haltung4");
                }
                // synchronize reference
                this.SetReferenceName<RohrDO>(ref this.m_Haltung4Ref, this.m_Haltung4);
                // checks the rule ruleSchachtMitHaltungenGonHaltung4Ref for relation to reference property Haltung4Ref
                ruleSchachtMitHaltungenGonHaltung4Ref.IsValid(this);

                if (value_changed)
                {
                    this.NotifyPropertyChanged("Haltung4");
                    this.NotifyPropertyChanged("Haltung4Ref");
                    this.NotifyPropertyChangedFinished("Haltung4");
                }
            }
        }

        /// <summary>
        /// A reference
        /// </summary>
        [Description("Referenz")]
        public RohrDO Haltung4Ref
        {
            get { return this.m_Haltung4Ref; }
            set
            {
                // Same pattern as SchachtRef for slot 4; null when fewer than four pipes were
                // found.
                bool ref_changed = (value != this.m_Haltung4Ref);
                if (ref_changed)
                {
                    this.NotifyPropertyChangedStarted("Haltung4Ref");
                }
                string old_value = this.m_Haltung4;
                // SetReference may rewrite m_Haltung4; old_value is compared afterwards.
                SetReference(ref m_Haltung4Ref, ref m_Haltung4, value);
                // checks the rule ruleSchachtMitHaltungenGonHaltung4Ref for relation to material property Haltung4
                ruleSchachtMitHaltungenGonHaltung4Ref.IsValid(this);
                if (ref_changed)
                {
                    this.NotifyPropertyChanged("Haltung4Ref");
                    this.NotifyPropertyChangedFinished("Haltung4Ref");
                    if (old_value != this.m_Haltung4)
                    {
                        this.NotifyPropertyChanged("Haltung4");
                    }

                }
            }
        }

        /// <summary>
        /// H4_Materialart
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H4_Materialart", -1, true, true, false, true, false, -1, true)]
        public EMaterialart H4_Materialart
        {
            get
            { return this.CalcH4_Materialart(); }
        }

        /// <summary>
        /// H4_Typ
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H4_Typ", -1, true, true, false, true, false, -1, true)]
        public EAuslaufZulauf H4_Typ
        {
            // Read live from Haltung4Ref through Calc_Typ.
            get
            { return this.CalcH4_Typ(); }
        }

        /// <summary>
        /// H4_Hoehe
        /// </summary>
        [Description("")]
        [UnitAttribute("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H4_Hoehe", 3, true, true, false, true, false, -1, true)]
        public double? H4_Hoehe
        {
            get
            { return this.CalcH4_Hoehe(); }
        }

        /// <summary>
        /// H4_UeberSohle
        /// </summary>
        [Description("")]
        [UnitAttribute("cm", "cm", "")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H4_UeberSohle", 1, true, true, false, true, false, -1, false)]
        public double? H4_UeberSohle
        {
            // Null when slot 4 or the shaft is missing.
            get
            { return this.CalcH4_UeberSohle(); }
        }

        /// <summary>
        /// H4_Nennweite
        /// </summary>
        [Description("")]
        [UnitAttribute("mm", "mm", "Millimeter ")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H4_Nennweite", -1, true, true, false, true, false, -1, true)]
        public string H4_Nennweite
        {
            get
            { return this.CalcH4_Nennweite(); }
        }

        /// <summary>
        /// H4_Profiltyp
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H4_Profiltyp", -1, true, true, false, true, false, -1, true)]
        public EProfiltyp H4_Profiltyp
        {
            get
            { return this.CalcH4_Profiltyp(); }
        }

        /// <summary>
        /// H4_Altgrad
        /// </summary>
        [Description("")]
        [UnitAttribute("Grad", "°", "")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H4_Altgrad", 2, true, true, false, true, false, -1, true)]
        public double? H4_Altgrad
        {
            // Degrees from the stored slot 4 angle.
            get
            { return this.CalcH4_Altgrad(); }
        }

        /// <summary>
        /// H4_Neugrad
        /// </summary>
        [Description("")]
        [UnitAttribute("Gon", "gon", "")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H4_Neugrad", 2, true, true, false, true, false, -1, true)]
        public double? H4_Neugrad
        {
            // Fixed at SetNew.
            get
            { return this.CalcH4_Neugrad(); }
        }

        /// <summary>
        /// H4_Bemerkung
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H4_Bemerkung", -1, true, true, false, true, false, 256, true)]
        public string H4_Bemerkung
        {
            get
            { return this.CalcH4_Bemerkung(); }
        }

        /// <summary>
        /// H4_Zusatztext_1
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H4_Zusatztext_1", -1, true, true, false, true, false, -1, true)]
        public string H4_Zusatztext_1
        {
            get
            { return this.CalcH4_Zusatztext_1(); }
        }

        /// <summary>
        /// H4_Zusatztext_2
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H4_Zusatztext_2", -1, true, true, false, true, false, -1, true)]
        public string H4_Zusatztext_2
        {
            get
            { return this.CalcH4_Zusatztext_2(); }
        }

        #endregion properties reference Haltung4

        #region properties material

        /// <summary>
        /// H1_Name
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H1_Name", -1, true, true, false, false, false, -1, true)]
        public string H1_Name
        {
            get
            { return this.m_H1_Name; }
            // No trimming or reference sync. SetNamen assigns all four labels through these
            // setters, so each label change raises its own events.
            set
            {
                bool value_changed = false;

                if (value != this.m_H1_Name)
                {
                    this.m_H1_Name = value;
                    value_changed = true;
                }
                if (value_changed)
                {
                    this.NotifyPropertyChangedStarted("H1_Name");
                }

                if (value_changed)
                {
                    this.NotifyPropertyChanged("H1_Name");
                    this.NotifyPropertyChangedFinished("H1_Name");
                }
            }
        }

        /// <summary>
        /// H2_Name
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H2_Name", -1, true, true, false, false, false, -1, true)]
        public string H2_Name
        {
            get
            { return this.m_H2_Name; }
            set
            {
                bool value_changed = false;

                if (value != this.m_H2_Name)
                {
                    this.m_H2_Name = value;
                    value_changed = true;
                }
                if (value_changed)
                {
                    this.NotifyPropertyChangedStarted("H2_Name");
                }

                if (value_changed)
                {
                    this.NotifyPropertyChanged("H2_Name");
                    this.NotifyPropertyChangedFinished("H2_Name");
                }
            }
        }

        /// <summary>
        /// H3_Name
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H3_Name", -1, true, true, false, false, false, -1, true)]
        public string H3_Name
        {
            get
            { return this.m_H3_Name; }
            set
            {
                bool value_changed = false;

                if (value != this.m_H3_Name)
                {
                    this.m_H3_Name = value;
                    value_changed = true;
                }
                if (value_changed)
                {
                    this.NotifyPropertyChangedStarted("H3_Name");
                }

                if (value_changed)
                {
                    this.NotifyPropertyChanged("H3_Name");
                    this.NotifyPropertyChangedFinished("H3_Name");
                }
            }
        }

        /// <summary>
        /// H4_Name
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("SchachtMitHaltungenGonDO_H4_Name", -1, true, true, false, false, false, -1, true)]
        public string H4_Name
        {
            get
            { return this.m_H4_Name; }
            set
            {
                bool value_changed = false;

                if (value != this.m_H4_Name)
                {
                    this.m_H4_Name = value;
                    value_changed = true;
                }
                if (value_changed)
                {
                    this.NotifyPropertyChangedStarted("H4_Name");
                }

                if (value_changed)
                {
                    this.NotifyPropertyChanged("H4_Name");
                    this.NotifyPropertyChangedFinished("H4_Name");
                }
            }
        }



        #endregion properties material

        /// <summary>
        /// Reports no result output; together with ModelOutput returning false and an empty
        /// ResultTable, this row type declares nothing to write.
        /// </summary>
        protected override bool ResultOutput { get { return false; } }

        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
        }

        protected override bool ModelOutput
        {
            get { return false; }
        }

        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
        }

        protected override string ResultTable
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The &amp;= operator still evaluates the class rule when base validation has already
        /// failed, so its outcome is produced either way.
        /// </summary>
        public override bool Validate()
        {
            bool isValid = base.Validate();

            isValid &= ruleSchachtMitHaltungenGon.IsValid(this);

            return isValid;
        }

        /// <summary>
        /// Prüft, ob die statischen Regeln für diese Klasse erfüllt werden.
        /// </summary>
        /// <returns>Gibt true, wenn alle Regeln erfüllt werden, sonst false</returns>
        public override bool ValidateClass()
        {
            // Runs the same class rule as Validate on top of base.ValidateClass, again without
            // short-circuiting.
            bool isValid = base.ValidateClass();

            isValid &= ruleSchachtMitHaltungenGon.IsValid(this);

            return isValid;
        }

        /// <summary>
        /// Re-resolves the shaft and the four slot references from their stored names, in that
        /// order, and reruns each reference rule. No property change events are raised here.
        /// </summary>
        public override void CheckReferences()
        {
            base.CheckReferences();

            this.SetReferenceName<SchachtDO>(ref this.m_SchachtRef, this.m_Schacht);
            // checks the rule ruleSchachtMitHaltungenGonSchachtRef for relation to reference property SchachtRef
            ruleSchachtMitHaltungenGonSchachtRef.IsValid(this);
            this.SetReferenceName<RohrDO>(ref this.m_Haltung1Ref, this.m_Haltung1);
            // checks the rule ruleSchachtMitHaltungenGonHaltung1Ref for relation to reference property Haltung1Ref
            ruleSchachtMitHaltungenGonHaltung1Ref.IsValid(this);
            this.SetReferenceName<RohrDO>(ref this.m_Haltung2Ref, this.m_Haltung2);
            // checks the rule ruleSchachtMitHaltungenGonHaltung2Ref for relation to reference property Haltung2Ref
            ruleSchachtMitHaltungenGonHaltung2Ref.IsValid(this);
            this.SetReferenceName<RohrDO>(ref this.m_Haltung3Ref, this.m_Haltung3);
            // checks the rule ruleSchachtMitHaltungenGonHaltung3Ref for relation to reference property Haltung3Ref
            ruleSchachtMitHaltungenGonHaltung3Ref.IsValid(this);
            this.SetReferenceName<RohrDO>(ref this.m_Haltung4Ref, this.m_Haltung4);
            // checks the rule ruleSchachtMitHaltungenGonHaltung4Ref for relation to reference property Haltung4Ref
            ruleSchachtMitHaltungenGonHaltung4Ref.IsValid(this);
        }

        /// <summary>
        /// Rows may belong to groups; GetClassNameInGroup reports them under SchachtDO's class
        /// name.
        /// </summary>
        public override bool CanBePartOfGroup()
        {
            return true;
        }

        /// <summary>
        /// Gibt den Klassennamen fuer eine Gruppe zurueck
        /// </summary>
        /// <returns>Den Klassennamen</returns>
        public override string GetClassNameInGroup()
        {
            return typeof(SchachtDO).Name;
        }

        /// <summary>
        /// Gibt das zugehörige Modellobjekt zurück bei Grenzobjekten
        /// </summary>
        /// <returns>Das zugehörige Modellobjekt oder null</returns>
        public override ModellObjektDO GetModellObjekt()
        {
            // The shaft serves as the model object; the result is null when the row has no shaft.
            return SchachtRef;
        }

        /// <summary>
        /// Gibt die Art einer Notiz zurueck. Ist keine oder die generische vorhanden, so wird null zurueckgegeben.
        /// </summary>
        /// <returns>Art der Notiz oder null</returns>
        public override Type GetTypeNotizFilter()
        {
            // Notes are filtered as for SchachtDO.
            return typeof(SchachtDO);
        }

        /// <summary>
        /// Öffnet den Dialog mit der IDB des Originalobjektes.
        /// </summary>
        public override object ShowDialog()
        {
            // Opens the referenced shaft's dialog rather than one for this row. Returns null when
            // no dialog function is registered or no shaft is referenced.
            if (evdaniaSystem.ShowObjectDialogFunction != null && this.SchachtRef != null)
            {
                return evdaniaSystem.ShowObjectDialogFunction(SchachtRef);
            }
            return null;
        }

        /// <summary>
        /// Static, so one function serves all rows; ShowHelp does nothing while it is null.
        /// </summary>
        public static EvdaniaSystem.ShowFunction ShowObjectTableHelpFunction = null;
        public override void ShowHelp()
        {
            ShowObjectTableHelpFunction?.Invoke(this);
        }

        #region property calculation

        public double CalcXKoordinate()
        {
            return SchachtRef?.XKoordinate ?? 0;
        }

        public double CalcYKoordinate()
        {
            return SchachtRef?.YKoordinate ?? 0;
        }

        public int CalcDurchmesser()
        {
            return SchachtRef?.Durchmesser ?? 0;
        }

        public double CalcDeckelhoehe()
        {
            return SchachtRef?.Deckelhoehe ?? 0;
        }

        public double CalcSohlhoehe()
        {
            return SchachtRef?.Sohlhoehe ?? 0;
        }

        /// <summary>
        /// Example: Deckelhoehe 105.437 and Sohlhoehe 102.1 give 3.337, rounded to 3.34. There is
        /// no clamp, so a floor above the cover yields a negative depth; the result is 0 without a
        /// shaft.
        /// </summary>
        public double CalcSchachttiefe()
        {
            if (SchachtRef == null)
                return 0;
            return Math.Round(SchachtRef.Deckelhoehe - SchachtRef.Sohlhoehe, 2);
        }

        /// <summary>
        /// Fallbacks without a shaft are Unbekannt here, Vorhanden for Planungsstatus, false for
        /// DruckdichterDeckel and an empty string for the two Zusatztext values.
        /// </summary>
        public EKanalart CalcKanalart()
        {
            return SchachtRef?.Kanalart ?? EKanalart.Unbekannt;
        }

        public string CalcZusatztext_1()
        {
            return SchachtRef?.Zusatztext1 ?? "";
        }

        public string CalcZusatztext_2()
        {
            return SchachtRef?.Zusatztext2 ?? "";
        }

        public EPlanungsstatus CalcPlanungsstatus()
        {
            return SchachtRef?.Planungsstatus ?? EPlanungsstatus.Vorhanden;
        }

        public bool CalcDruckdichterDeckel()
        {
            return SchachtRef?.DruckdichterDeckel ?? false;
        }

        public int CalcAnzahlHaltungen()
        {
            // Counts ListRefs entries whose runtime type is exactly RohrDO, so instances of
            // derived types are not counted; 0 when the shaft or its ListRefs is null. Example:
            // three RohrDO and one other KanteDO give 3 here and 1 in CalcAnzahlSonderbauwerke.
            return SchachtRef?.ListRefs?.Count(ent => ent.GetType() == typeof(RohrDO)) ?? 0;
        }

        public int CalcAnzahlSonderbauwerke()
        {
            // Counts every KanteDO in ListRefs whose runtime type is not exactly RohrDO, so
            // instances of types derived from RohrDO that are KanteDO land here.
            return SchachtRef?.ListRefs?.Count(ent => ent is KanteDO && ent.GetType() != typeof(RohrDO)) ?? 0;
        }

        public string CalcBemerkung()
        {
            // Null when there is no shaft, unlike the Zusatztext values.
            return SchachtRef?.Kommentar;
        }

        #endregion property calculation

        #region Haltung1 calcultation

        public EMaterialart CalcH1_Materialart()
        {
            return Calc_Materialart(Haltung1Ref);
        }

        public EAuslaufZulauf CalcH1_Typ()
        {
            return Calc_Typ(Haltung1Ref);
        }

        public double? CalcH1_Hoehe()
        {
            return Calc_Hoehe(Haltung1Ref);
        }

        public double? CalcH1_UeberSohle()
        {
            return Calc_UeberSohle(Haltung1Ref);
        }

        public string CalcH1_Nennweite()
        {
            return Calc_Nennweite(Haltung1Ref);
        }

        public EProfiltyp CalcH1_Profiltyp()
        {
            return Calc_Profiltyp(Haltung1Ref);
        }

        public double? CalcH1_Altgrad()
        {
            // Derived from the stored angle, so it reflects the pipe that was in slot 1 at SetNew.
            return Calc_Altgrad(Neugrad1);
        }

        public double? CalcH1_Neugrad()
        {
            return Neugrad1;
        }

        public string CalcH1_Zusatztext_1()
        {
            return Haltung1Ref?.Zusatztext1;
        }

        public string CalcH1_Zusatztext_2()
        {
            return Haltung1Ref?.Zusatztext2;
        }

        public string CalcH1_Bemerkung()
        {
            return Haltung1Ref?.Kommentar;
        }

        #endregion Haltung1 calcultation

        #region Haltung2 calcultation

        public EMaterialart CalcH2_Materialart()
        {
            return Calc_Materialart(Haltung2Ref);
        }

        public EAuslaufZulauf CalcH2_Typ()
        {
            return Calc_Typ(Haltung2Ref);
        }

        public double? CalcH2_Hoehe()
        {
            return Calc_Hoehe(Haltung2Ref);
        }

        public double? CalcH2_UeberSohle()
        {
            return Calc_UeberSohle(Haltung2Ref);
        }

        public string CalcH2_Nennweite()
        {
            return Calc_Nennweite(Haltung2Ref);
        }

        public EProfiltyp CalcH2_Profiltyp()
        {
            return Calc_Profiltyp(Haltung2Ref);
        }

        public double? CalcH2_Altgrad()
        {
            // Same derivation as slot 1, from Neugrad2.
            return Calc_Altgrad(Neugrad2);
        }

        public double? CalcH2_Neugrad()
        {
            return Neugrad2;
        }

        public string CalcH2_Zusatztext_1()
        {
            return Haltung2Ref?.Zusatztext1;
        }

        public string CalcH2_Zusatztext_2()
        {
            return Haltung2Ref?.Zusatztext2;
        }

        public string CalcH2_Bemerkung()
        {
            return Haltung2Ref?.Kommentar;
        }

        #endregion Haltung2 calcultation

        #region Haltung3 calcultation

        public EMaterialart CalcH3_Materialart()
        {
            return Calc_Materialart(Haltung3Ref);
        }

        public EAuslaufZulauf CalcH3_Typ()
        {
            return Calc_Typ(Haltung3Ref);
        }

        public double? CalcH3_Hoehe()
        {
            return Calc_Hoehe(Haltung3Ref);
        }

        public double? CalcH3_UeberSohle()
        {
            return Calc_UeberSohle(Haltung3Ref);
        }

        public string CalcH3_Nennweite()
        {
            return Calc_Nennweite(Haltung3Ref);
        }

        public EProfiltyp CalcH3_Profiltyp()
        {
            return Calc_Profiltyp(Haltung3Ref);
        }

        public double? CalcH3_Altgrad()
        {
            // Same derivation as slot 1, from Neugrad3.
            return Calc_Altgrad(Neugrad3);
        }

        public double? CalcH3_Neugrad()
        {
            return Neugrad3;
        }

        public string CalcH3_Zusatztext_1()
        {
            return Haltung3Ref?.Zusatztext1;
        }

        public string CalcH3_Zusatztext_2()
        {
            return Haltung3Ref?.Zusatztext2;
        }

        public string CalcH3_Bemerkung()
        {
            return Haltung3Ref?.Kommentar;
        }

        #endregion Haltung3 calcultation

        #region Haltung4 calcultation

        public EMaterialart CalcH4_Materialart()
        {
            return Calc_Materialart(Haltung4Ref);
        }

        public EAuslaufZulauf CalcH4_Typ()
        {
            return Calc_Typ(Haltung4Ref);
        }

        public double? CalcH4_Hoehe()
        {
            return Calc_Hoehe(Haltung4Ref);
        }

        public double? CalcH4_UeberSohle()
        {
            return Calc_UeberSohle(Haltung4Ref);
        }

        public string CalcH4_Nennweite()
        {
            return Calc_Nennweite(Haltung4Ref);
        }

        public EProfiltyp CalcH4_Profiltyp()
        {
            return Calc_Profiltyp(Haltung4Ref);
        }

        public double? CalcH4_Altgrad()
        {
            // Same derivation as slot 1, from Neugrad4.
            return Calc_Altgrad(Neugrad4);
        }

        public double? CalcH4_Neugrad()
        {
            return Neugrad4;
        }

        public string CalcH4_Zusatztext_1()
        {
            return Haltung4Ref?.Zusatztext1;
        }

        public string CalcH4_Zusatztext_2()
        {
            return Haltung4Ref?.Zusatztext2;
        }

        public string CalcH4_Bemerkung()
        {
            return Haltung4Ref?.Kommentar;
        }

        #endregion Haltung4 calcultation

        private EMaterialart Calc_Materialart(RohrDO haltung)
        {
            // Unbekannt for an empty slot or a pipe without a material.
            return haltung?.Materialart ?? EMaterialart.Unbekannt;
        }

        /// <summary>
        /// A pipe counts as Auslauf only when its SchachtObenRef is this row's shaft. Any other
        /// pipe, including one not attached to this shaft at all, counts as Zulauf.
        /// </summary>
        private EAuslaufZulauf Calc_Typ(RohrDO haltung)
        {
            if (haltung == null)
            {
                return EAuslaufZulauf.Offen;
            }
            // The null-conditional is redundant after the check above. With no SchachtRef and a
            // pipe whose SchachtObenRef is null, the two compare equal and the pipe reads as
            // Auslauf.
            return (haltung?.SchachtObenRef != SchachtRef) ? EAuslaufZulauf.Zulauf : EAuslaufZulauf.Auslauf;
        }

        private double? Calc_Hoehe(RohrDO haltung)
        {
            // Zulauf and Offen take the pipe's lower-end invert, Auslauf its upper-end invert. For
            // an outlet, that upper end is the one at this shaft. An empty slot reaches the Offen
            // branch, and the null-conditional yields null.
            return (Calc_Typ(haltung) != EAuslaufZulauf.Auslauf) ? haltung?.SohlhoeheUntenOr0 : haltung?.SohlhoeheObenOr0;
        }

        private double? Calc_UeberSohle(RohrDO haltung)
        {
            double? hoehe = Calc_Hoehe(haltung);
            // Example: a pipe invert of 101.25 and a shaft Sohlhoehe of 101.00 give 100 * 0.25 =
            // 25 cm; the value is negative when the pipe lies below the floor. Sohlhoehe is read
            // through SchachtRef, hence the null check on it.
            return (hoehe.HasValue && SchachtRef != null) ? 100 * (hoehe.Value - Sohlhoehe) : default(double?);
        }

        private string Calc_Nennweite(RohrDO haltung)
        {
            // Null for an empty slot.
            return haltung?.GetNennweite();
        }

        private EProfiltyp Calc_Profiltyp(RohrDO haltung)
        {
            // Kreis for an empty slot or a pipe without a profile type.
            return haltung?.Profiltyp ?? EProfiltyp.Kreis;
        }

        private double? Calc_Altgrad(double? neugrad)
        {
            // Converts gon to degrees: 400 gon make a full circle of 360 degrees, so 100 gon give
            // 90 and 150 gon give 135. A null angle stays null.
            return neugrad * 0.9;
        }

        #endregion Methods

        /// <summary>
        /// Builds the four slot labels from the slot types. Slot 1 gets the bare display name of
        /// its type. Slots 2 to 4 get the display name plus a running number, counted separately
        /// for Auslauf and for all other types, and slot 1 counts towards its group. Example: types
        /// Auslauf, Zulauf, Zulauf, Auslauf give the Auslauf name, Zulauf name + " 1", Zulauf name
        /// + " 2", and Auslauf name + " 2".
        /// </summary>
        private void SetNamen()
        {
            int auslauf = 0;
            int zulauf = 0;
            // All labels are cleared first, so every slot after the first empty one ends with an
            // empty label.
            H1_Name = H2_Name = H3_Name = H4_Name = "";
            // Labelling stops at the first empty slot; later slots are not inspected even if they
            // hold a pipe.
            if (Haltung1Ref == null)
            {
                return;
            }
            EAuslaufZulauf type1 = this.H1_Typ;
            // Offen and Zulauf both count as inlets for slot 1.
            if (this.H1_Typ == EAuslaufZulauf.Auslauf)
            {
                auslauf++;
            }
            else
            {
                zulauf++;
            }
            this.H1_Name = this.H1_Typ.GetDisplayName();

            if (Haltung2Ref == null)
            {
                return;
            }
            EAuslaufZulauf type2 = this.H2_Typ;
            // The prefix increment raises the counter before it is appended, so numbering
            // continues from slot 1's count within the same group.
            H2_Name = (type2 != EAuslaufZulauf.Auslauf) ? this.H2_Typ.GetDisplayName() + " " + ++zulauf : this.H2_Typ.GetDisplayName() + " " + ++auslauf;

            if (Haltung3Ref == null)
            {
                return;
            }
            EAuslaufZulauf type3 = this.H3_Typ;
            H3_Name = (type3 != EAuslaufZulauf.Auslauf) ? this.H3_Typ.GetDisplayName() + " " + ++zulauf : this.H3_Typ.GetDisplayName() + " " + ++auslauf;

            if (Haltung4Ref == null)
            {
                return;
            }
            EAuslaufZulauf type4 = this.H4_Typ;
            H4_Name = (type4 != EAuslaufZulauf.Auslauf) ? this.H4_Typ.GetDisplayName() + " " + ++zulauf : this.H4_Typ.GetDisplayName() + " " + ++auslauf;
        }

        /// <summary>
        /// Fills a fresh row for one shaft. schacht and its ListRefs must be non-null, because
        /// GetHaltungen reads them at once. The row takes the shaft's system before any reference
        /// is assigned.
        /// </summary>
        public void SetNew(SchachtDO schacht)
        {
            List<RohrGon> haltungen = GetHaltungen(schacht);
            base.EvdaniaSystem = schacht.EvdaniaSystem;
            // SchachtRef must be in place before SetNamen, because Calc_Typ compares each pipe
            // with it.
            this.SchachtRef = schacht;
            // Slots past the list length get null. If GetHaltungen returns more than four entries,
            // the rest are dropped here.
            this.Haltung1Ref = haltungen.Count > 0 ? haltungen[0].Haltung : null;
            this.Haltung2Ref = haltungen.Count > 1 ? haltungen[1].Haltung : null;
            this.Haltung3Ref = haltungen.Count > 2 ? haltungen[2].Haltung : null;
            this.Haltung4Ref = haltungen.Count > 3 ? haltungen[3].Haltung : null;
            // The row takes the shaft's name; ExtranSystem_DeletedEntity later finds the row by
            // this name.
            this.Name = this.SchachtRef.Name;
            // Each angle comes from the same list index as its slot and is set only for a filled
            // slot.
            this.Neugrad1 = this.Haltung1Ref != null ? haltungen[0].Gon : default(double?);
            this.Neugrad2 = this.Haltung2Ref != null ? haltungen[1].Gon : default(double?);
            this.Neugrad3 = this.Haltung3Ref != null ? haltungen[2].Gon : default(double?);
            this.Neugrad4 = this.Haltung4Ref != null ? haltungen[3].Gon : default(double?);
            // SetNamen runs after the references because labels come from H1_Typ to H4_Typ.
            // Validate then applies the class rule; its result is not used here.
            this.SetNamen();
            this.Validate();
        }

        /// <summary>
        /// With a group name, only the SchachtDO members of that group are used; with null or an
        /// empty string, every SchachtDO in the system. An unknown group name returns at once and
        /// leaves existing rows and event subscriptions as they were.
        /// </summary>
        public static void CreateSchachtliste(ExtranSystem extranSystem, string gruppe)
        {
            List<SchachtDO> schaechte;
            if (!string.IsNullOrEmpty(gruppe))
            {
                schaechte = new List<SchachtDO>();
                GruppeDO g = extranSystem.GetByName<GruppeDO>(gruppe);
                if (g == null)
                {
                    return;
                }

                g.GetElementListe().ForEach(ent =>
                {
                    SchachtDO schacht = ent as SchachtDO;
                    if (schacht != null)
                    {
                        schaechte.Add(schacht);
                    }
                });
            }
            else
            {
                // Taken directly from the system, so every shaft it holds gets a row.
                schaechte = extranSystem.GetList<SchachtDO>();
            }

            CreateRegelschachtTabelle(schaechte);
        }

        /// <summary>
        /// A null or empty list returns before anything is removed, so earlier rows stay. Otherwise
        /// the system of the first shaft is used for removal and subscription, while each row is
        /// added to its own shaft's system.
        /// </summary>
        public static void CreateRegelschachtTabelle(List<SchachtDO> schaechte)
        {
            if (schaechte == null || schaechte.Count == 0)
            {
                return;
            }
            ExtranSystem extranSystem = (ExtranSystem)schaechte[0].EvdaniaSystem;
            // Removing first also unsubscribes both handlers, so the += below leaves one
            // subscription per handler from this class even when the table is rebuilt repeatedly.
            RemoveSchachtliste(extranSystem);
            schaechte.ForEach(ent => { CreateRegelschacht(ent); });

            // The handlers are attached only after the initial rows exist. They are static and
            // react to any SchachtDO added to or deleted from the system, so a table built for one
            // group also gains rows for shafts added outside that group.
            extranSystem.DeletedEntity += ExtranSystem_DeletedEntity;
            extranSystem.AddingEntity += ExtranSystem_AddingEntity;
        }

        private static void ExtranSystem_AddingEntity(object sender, int id)
        {
            // Senders that are not SchachtDO are ignored.
            SchachtDO schacht = sender as SchachtDO;
            if (schacht != null)
            {
                CreateRegelschacht(schacht);
            }
        }

        private static void ExtranSystem_DeletedEntity(object sender, int id)
        {
            SchachtDO schacht = sender as SchachtDO;
            if (schacht != null)
            {
                EvdaniaSystem evdaniaSystem = schacht.EvdaniaSystem;
                // The lookup uses the shaft's name at deletion time against row names copied in
                // SetNew. Nothing is deleted when no row has that name.
                SchachtMitHaltungenGonDO schDO = evdaniaSystem.GetByName<SchachtMitHaltungenGonDO>(schacht.Name);
                if (schDO != null)
                {
                    evdaniaSystem.Delete(schDO);
                }
            }
        }

        private static void CreateRegelschacht(SchachtDO schacht)
        {
            // Each row is filled completely before it is added to the shaft's system.
            SchachtMitHaltungenGonDO schDO = new SchachtMitHaltungenGonDO();
            schDO.SetNew(schacht);
            schacht.EvdaniaSystem.AddNew(schDO);
        }

        /// <summary>
        /// Unsubscribes both handlers and deletes every row of this type from the given system.
        /// </summary>
        public static void RemoveSchachtliste(ExtranSystem extran)
        {
            extran.DeletedEntity -= ExtranSystem_DeletedEntity;
            extran.AddingEntity -= ExtranSystem_AddingEntity;
            extran.DeleteAll<SchachtMitHaltungenGonDO>();
        }

        /// <summary>
        /// Recomputes the slot list from the current shaft; SchachtRef must be set, since the
        /// static overload reads its ListRefs directly.
        /// </summary>
        public List<RohrGon> GetHaltungen()
        {
            return GetHaltungen(SchachtRef);
        }

        private static List<RohrGon> GetHaltungen(SchachtDO schacht)
        {
            List<RohrGon> rohrGons = new List<RohrGon>();
            // Because && binds tighter than ||, this keeps exact-type RohrDO whose SchachtObenRef
            // is this shaft, plus any RohrDO or derived pipe whose SchachtUntenRef is this shaft.
            // Derived pipe types are therefore taken only when attached at their lower end.
            List<IBusinessEntity> haltungen = schacht.ListRefs.FindAll(ent => ent is RohrDO rDO && (rDO.GetType() == typeof(RohrDO) && rDO.SchachtObenRef == schacht || rDO.SchachtUntenRef == schacht));
            int countAuslauf = 0;
            int countZulauf = 0;
            foreach (RohrDO rDO in haltungen)
            {
                // Only outlets enter the list in this pass, inserted at index countAuslauf so they
                // keep their ListRefs order at the front; inlets are just counted.
                if (rDO.SchachtObenRef == schacht)
                {
                    rohrGons.Insert(countAuslauf++, new RohrGon { Haltung = rDO, Gon = 0, IsAuslauf = true });
                }
                else
                {
                    ++countZulauf;
                }
            }
            // A shaft with no outlet returns an empty list even when it has inlets, so SetNew
            // leaves all four slots empty for it.
            if (countAuslauf == 0) // keine Auslaufleitung
            {
                return rohrGons;
            }
            // With one outlet it stays in place. With several, the one with the largest
            // Profilhoehe is kept, and on a tie the earliest; the others are dropped. Example:
            // outlets with Profilhoehe 300, 500 and 500 keep the first 500.
            RohrDO auslaufHaltung = rohrGons[0].Haltung;
            if (countAuslauf > 1)
            {
                rohrGons.ForEach(ent => { if (ent.Haltung.Profilhoehe > auslaufHaltung.Profilhoehe) { auslaufHaltung = ent.Haltung; } });
                rohrGons.Clear();
                rohrGons.Add(new RohrGon { Haltung = auslaufHaltung, Gon = 0, IsAuslauf = true });
            }
            // Without inlets, the result is the chosen outlet alone with angle 0.
            if (countZulauf == 0) // keine Zulaufleitung
            {
                return rohrGons;
            }
            // sorting anteil gon

            foreach (RohrDO rDO in haltungen)
            {
                // Every other filtered pipe, including outlets dropped above, gets an angle from
                // the shaft relative to the chosen outlet; GetGON also reports through isAuslauf
                // whether it treats the pipe as an outlet.
                if (rDO != auslaufHaltung)     // die Auslaufhaltung aus der Liste ausschließen
                {
                    bool isAuslauf;
                    double? gon = schacht.GetGON(auslaufHaltung, rDO, out isAuslauf);
                    // A missing angle becomes -1 so it sorts ahead of every real angle of zero or
                    // more.
                    rohrGons.Add(new RohrGon { Haltung = rDO, Gon = gon.HasValue ? gon.Value : -1, IsAuslauf = isAuslauf });
                }
            }

            // After sorting, the outlet (angle 0) stays first unless a pipe has no angle (-1), which
            // sorts ahead of it. CompareGon never returns 0, so List.Sort
            // may see an inconsistent order on equal angles and their relative order is not fixed.
            rohrGons.Sort(CompareGon);
            // The list can hold more than four entries; SetNew uses only the first four.
            return rohrGons;
        }

        /// <summary>
        /// Orders by ascending gon: returns -1 when rg1 has the smaller angle, otherwise 1,
        /// including for equal angles. Example: gons 0, 150, 50 sort to 0, 50, 150.
        /// </summary>
        internal static int CompareGon(RohrGon rg1, RohrGon rg2)
        {
            if (rg2.Gon - rg1.Gon > 0)
            {
                return -1;
            }
            return 1;
        }

        #region Constructors

        /// <summary>
        /// Leaves all references and angles null; the Calc members return their fallbacks until
        /// SetNew or the setters fill the row.
        /// </summary>
        public SchachtMitHaltungenGonDO()
        {
        }

        #endregion Constructors

        #region Creference rules

        /// <summary>
        /// Each rule's lambda reads its own static field when it runs, which works because rules
        /// are only invoked after this constructor has assigned them. The shaft rule is required
        /// (Optional false) and the four pipe rules are optional, all reported as warnings. The
        /// class rule is an error and is checked by Validate and ValidateClass against the row's
        /// Name.
        /// </summary>
        static SchachtMitHaltungenGonDO()
        {
            // define rule for 'ruleSchachtMitHaltungenGonSchachtRef'
            ruleSchachtMitHaltungenGonSchachtRef = new ValidationRule<SchachtMitHaltungenGonDO>(
               entity => ruleSchachtMitHaltungenGonSchachtRef.Validate(entity, entity.m_SchachtRef),
               new CheckReference()
               {
                   Reference = "Schacht",
                   Typ = ValidationType.Warning,
                   Optional = false,
                   Category = "Gips",
                   ErrorNumber = ""
               }
               , "ruleSchachtMitHaltungenGonSchachtRef".GetHashCode(), "Schacht"
               );
            // define rule for 'ruleSchachtMitHaltungenGonHaltung1Ref'
            ruleSchachtMitHaltungenGonHaltung1Ref = new ValidationRule<SchachtMitHaltungenGonDO>(
               entity => ruleSchachtMitHaltungenGonHaltung1Ref.Validate(entity, entity.m_Haltung1Ref),
               new CheckReference()
               {
                   Reference = "Haltung1",
                   Typ = ValidationType.Warning,
                   Optional = true,
                   Category = "",
                   ErrorNumber = ""
               }
               , "ruleSchachtMitHaltungenGonHaltung1Ref".GetHashCode(), "Haltung1"
               );
            // define rule for 'ruleSchachtMitHaltungenGonHaltung2Ref'
            ruleSchachtMitHaltungenGonHaltung2Ref = new ValidationRule<SchachtMitHaltungenGonDO>(
               entity => ruleSchachtMitHaltungenGonHaltung2Ref.Validate(entity, entity.m_Haltung2Ref),
               new CheckReference()
               {
                   Reference = "Haltung2",
                   Typ = ValidationType.Warning,
                   Optional = true,
                   Category = "",
                   ErrorNumber = ""
               }
               , "ruleSchachtMitHaltungenGonHaltung2Ref".GetHashCode(), "Haltung2"
               );
            // define rule for 'ruleSchachtMitHaltungenGonHaltung3Ref'
            ruleSchachtMitHaltungenGonHaltung3Ref = new ValidationRule<SchachtMitHaltungenGonDO>(
               entity => ruleSchachtMitHaltungenGonHaltung3Ref.Validate(entity, entity.m_Haltung3Ref),
               new CheckReference()
               {
                   Reference = "Haltung3",
                   Typ = ValidationType.Warning,
                   Optional = true,
                   Category = "",
                   ErrorNumber = ""
               }
               , "ruleSchachtMitHaltungenGonHaltung3Ref".GetHashCode(), "Haltung3"
               );
            // define rule for 'ruleSchachtMitHaltungenGonHaltung4Ref'
            ruleSchachtMitHaltungenGonHaltung4Ref = new ValidationRule<SchachtMitHaltungenGonDO>(
               entity => ruleSchachtMitHaltungenGonHaltung4Ref.Validate(entity, entity.m_Haltung4Ref),
               new CheckReference()
               {
                   Reference = "Haltung4",
                   Typ = ValidationType.Warning,
                   Optional = true,
                   Category = "",
                   ErrorNumber = ""
               }
               , "ruleSchachtMitHaltungenGonHaltung4Ref".GetHashCode(), "Haltung4"
               );

            // Class validation rule
            ruleSchachtMitHaltungenGon = new ValidationRule<SchachtMitHaltungenGonDO>(
               entity => ruleSchachtMitHaltungenGon.Validate(entity, entity.Name),
               new CheckCondition<SchachtMitHaltungenGonDO>()
               {
                   Condition = (Me) => Me.AnzahlHaltungen <= 4,
                   Typ = ValidationType.Error,
                   Message = GetResourceString("SchachtMitHaltungenGonDO_CV_ConditionClassValidator1")
               }
               , "ruleSchachtMitHaltungenGon".GetHashCode(), "");
        }

        #endregion Creference rules
    }

    #endregion Classes
}
