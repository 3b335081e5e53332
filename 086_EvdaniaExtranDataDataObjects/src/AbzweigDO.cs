/*
 * Holds the branch-specific attributes of a shaft object and writes them, with the inherited
 * attributes, into database commands. Each setter compares the new value with the stored one. Only
 * on a change does it update the field and raise started, changed and finished notifications, and
 * most setters also call SetModified. Copy2Old saves a snapshot of the committed values into the
 * *Old fields, and CopyFromOld writes that snapshot back through the setters. ExecuteDbCommand
 * picks one of two parameter sets from its generic attribute type and runs the command. A static
 * constructor builds two validation rules: one for the Abzweigrohr reference and one that keeps
 * Ueberfallbeiwert within (0, 1].
 */
using System;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using System.ComponentModel;
using Geometries = NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Verteiler.<br/>
    /// </summary>
    [Serializable]
    [Description("")]
    [ResultOutput("Abzweig", true)]
    [DBModel("Abzweig", true)]
    public class AbzweigDO : SchachtDO, IAbzweig, ITabelle
    {
#region Attributes

        /// <summary>
        /// The member variable for [Verteilbauwerkstyp].<br/>
        /// </summary>
        protected global::Evdania.Extran.Simulation.EAbzweig m_Typ;

        /// <summary>
        /// Last committed value of attribute <see cref="Typ"/><br/>
        /// </summary>
        protected global::Evdania.Extran.Simulation.EAbzweig m_TypOld;

        /// <summary>
        /// The member variable for [Abzweigrohr].<br/>
        /// </summary>
        protected string m_Abzweigrohr;

        /// <summary>
        /// Last committed value of attribute <see cref="Abzweigrohr"/><br/>
        /// </summary>
        protected string m_AbzweigrohrOld;

        /// <summary>
        /// Reference object for attribute <see cref="Abzweigrohr"/><br/>
        /// </summary>
        private RohrDO m_AbzweigrohrRef;

        /// <summary>
        /// ValidationRule object for the reference attribute <see cref="Abzweigrohr"/><br/>
        /// </summary>
        public static ValidationRule<AbzweigDO> ruleAbzweigAbzweigrohrRef;

        /// <summary>
        /// The member variable for [Startdurchfluss].<br/>
        /// </summary>
        protected global::System.Nullable<double> m_Startdurchfluss;

        /// <summary>
        /// Last committed value of attribute <see cref="Startdurchfluss"/><br/>
        /// </summary>
        protected global::System.Nullable<double> m_StartdurchflussOld;

        /// <summary>
        /// The member variable for [Wehrhoehe].<br/>
        /// </summary>
        protected global::System.Nullable<double> m_Wehrhoehe;

        /// <summary>
        /// Last committed value of attribute <see cref="Wehrhoehe"/><br/>
        /// </summary>
        protected global::System.Nullable<double> m_WehrhoeheOld;

        /// <summary>
        /// The member variable for [Ueberfallbeiwert].<br/>
        /// </summary>
        protected global::System.Nullable<double> m_Ueberfallbeiwert;

        /// <summary>
        /// Last committed value of attribute <see cref="Ueberfallbeiwert"/><br/>
        /// </summary>
        protected global::System.Nullable<double> m_UeberfallbeiwertOld;

        /// <summary>
        /// ValidationRule object for the attribute <see cref="Ueberfallbeiwert"/><br/>
        /// </summary>
        public static ValidationRule<AbzweigDO> ruleAbzweigUeberfallbeiwert;

        /// <summary>
        /// The member variable for [Tabelle].<br/>
        /// </summary>
        protected global::Evdania.Basestructures.FullyObservableCollection<global::Evdania.Basestructures.EvdaniaKeyValuePair<double, double>> m_Tabelle;

        /// <summary>
        /// Last committed value of attribute <see cref="Tabelle"/><br/>
        /// </summary>
        protected global::Evdania.Basestructures.FullyObservableCollection<global::Evdania.Basestructures.EvdaniaKeyValuePair<double, double>> m_TabelleOld;

        /// <summary>
        /// The member variable for [NameTabelle].<br/>
        /// </summary>
        protected string m_NameTabelle;

#endregion

#region Class-specific Methods

      /// <summary>
      /// Returns a fixed help id of 0 for this type.
      /// </summary>
      public override int GetHelpId() { return 0; }

#endregion
#region Properties
#region Attributes

        /// <summary>
        /// The attribute Typ.<br/>
        /// </summary>
        [ResultOutput("EAbzweig")]
        [DBModel("EAbzweig")]
        [Description("Verteilbauwerkstyp")]
        [EvdaniaMetaData("AbzweigDO_Typ", -1, false, true, false, false, false, -1, true)]
        public global::Evdania.Extran.Simulation.EAbzweig Typ
        {
            // Returns the stored type with no conversion.
            get
            {
                return m_Typ;
            }
            set
            {
                 // Setting the same value does nothing: no SetModified call and no notification.
                 bool changed = false;
                if (value != m_Typ)
                {
                    // The object is marked modified and the field is overwritten before
                    // NotifyPropertyChangedStarted runs. Listeners of the started notification
                    // therefore already see the new value.
                    SetModified();
                    m_Typ = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Typ");
                }
                if (changed)
                {
                    NotifyPropertyChanged("Typ");
                    NotifyPropertyChangedFinished("Typ");
                }
            }
        }

        /// <summary>
        /// The attribute Abzweigrohr.<br/>
        /// </summary>
        [ResultOutput(30)]
        [DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("AbzweigDO_Abzweigrohr", -1, false, true, false, false, true, 30, true)]
        public string Abzweigrohr
        {
            // Returns only the name. The resolved object is exposed separately through
            // AbzweigrohrRef.
            get
            {
                return m_Abzweigrohr;
            }
            set
            {
                 bool changed = false;
                // Trailing whitespace is trimmed only when an evdaniaSystem exists and its TrimEnd
                // flag is set. A null value passes through unchanged. Trimming happens before the
                // comparison, so assigning "R12  " while "R12" is stored counts as no change.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }
                if (value != m_Abzweigrohr)
                {
                    SetModified();
                    m_Abzweigrohr = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Abzweigrohr");
                }
                // The reference field is passed by ref on every assignment, even when the name is
                // unchanged, so the call can replace the referenced object to match the current
                // name.
                SetReferenceName(ref m_AbzweigrohrRef, m_Abzweigrohr);
                // The reference rule is evaluated on every set, whether or not anything changed.
                // Its result is not used here.
                ruleAbzweigAbzweigrohrRef.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Abzweigrohr");
                    // The name and the reference belong together, so listeners of AbzweigrohrRef
                    // are also told when the name changes.
                    NotifyPropertyChanged("AbzweigrohrRef");
                    NotifyPropertyChangedFinished("Abzweigrohr");
                }
            }
        }

        /// <summary>
        /// The reference attribute AbzweigrohrRef.<br/>
        /// </summary>
        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public RohrDO AbzweigrohrRef
        {
            // Returns the referenced pipe object, which may be null when no reference has been set
            // or resolved.
            get
            {
                return m_AbzweigrohrRef;
            }
            set
            {
                // The change is detected with != against the current reference. It is computed
                // before SetReference runs, so it reflects the value the caller passed in.
                bool changed = (value != m_AbzweigrohrRef);
                if (changed)
                {
                    NotifyPropertyChangedStarted("AbzweigrohrRef");
                }
                // Keeps the name from before SetReference, which receives both the reference and
                // the name by ref. Comparing afterwards shows whether the name was rewritten.
                string nextRefName = m_Abzweigrohr;
                SetReference(ref this.m_AbzweigrohrRef, ref this.m_Abzweigrohr, value);
                ruleAbzweigAbzweigrohrRef.IsValid(this);
                if (changed)
                {
                    // Unlike the plain attribute setters, this setter calls SetModified only after
                    // the reference has been stored and validated.
                    SetModified();
                    NotifyPropertyChanged("AbzweigrohrRef");
                    NotifyPropertyChangedFinished("AbzweigrohrRef");
                    // The Abzweigrohr notification is raised only when SetReference actually
                    // changed the stored name.
                    if (nextRefName != m_Abzweigrohr)
                    {
                        NotifyPropertyChanged("Abzweigrohr");
                    }
                }
            }
        }

        /// <summary>
        /// The attribute Startdurchfluss.<br/>
        /// </summary>
        /// <remarks>Kubikmeter pro Sekunde</remarks>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Startdurchfluss")]
        [Unit("cbm_s", "cbm/s", "Kubikmeter pro Sekunde ")]
        [EvdaniaMetaData("AbzweigDO_Startdurchfluss", -1, true, true, false, false, false, -1, true)]
        public global::System.Nullable<double> Startdurchfluss
        {
            // Returns the stored flow value, which may be null.
            get
            {
                return m_Startdurchfluss;
            }
            set
            {
                 bool changed = false;
                // This uses the lifted == on nullable doubles, which is true only when both values
                // are null or both hold equal numbers. For example, null to null is no change,
                // while null to 0.0 is a change.
                if (!(value == m_Startdurchfluss))
                {
                    SetModified();
                    m_Startdurchfluss = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Startdurchfluss");
                }
                if (changed)
                {
                    NotifyPropertyChanged("Startdurchfluss");
                    NotifyPropertyChangedFinished("Startdurchfluss");
                }
            }
        }

        /// <summary>
        /// The attribute Wehrhoehe.<br/>
        /// </summary>
        /// <remarks>Meter über Normalnull</remarks>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [Evdania.Extran.Database.Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("AbzweigDO_Wehrhoehe", 3, true, true, false, false, false, -1, true)]
        public global::System.Nullable<double> Wehrhoehe
        {
            // Returns the stored weir height, which holds at most three decimals once it has
            // passed through the setter.
            get
            {
                return m_Wehrhoehe;
            }
            set
            {
                 bool changed = false;
                // The value is rounded to three decimals with Math.Round's default
                // midpoint-to-even rule before the comparison. For example, with 101.235 stored,
                // assigning 101.2349 rounds to 101.235 and counts as no change.
                if (value.HasValue)
                {
                    value = global::System.Math.Round((value.Value), 3);
                }
                if (!(value == m_Wehrhoehe))
                {
                    SetModified();
                    if (!(value.HasValue))
                    {
                    	m_Wehrhoehe = value;
                    }
                    else
                    {
                        m_Wehrhoehe = global::System.Math.Round((value.Value), 3);
                    }
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Wehrhoehe");
                }
                if (changed)
                {
                    NotifyPropertyChanged("Wehrhoehe");
                    NotifyPropertyChangedFinished("Wehrhoehe");
                }
            }
        }

        /// <summary>
        /// The attribute Ueberfallbeiwert.<br/>
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [EvdaniaMetaData("AbzweigDO_Ueberfallbeiwert", -1, true, true, false, false, false, -1, true)]
        public global::System.Nullable<double> Ueberfallbeiwert
        {
            // Returns the stored coefficient, which may be null.
            get
            {
                return m_Ueberfallbeiwert;
            }
            set
            {
                 bool changed = false;
                // Stores the value without any range check. Out-of-range values are kept, and
                // range checking happens only through ruleAbzweigUeberfallbeiwert.
                if (!(value == m_Ueberfallbeiwert))
                {
                    SetModified();
                    m_Ueberfallbeiwert = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Ueberfallbeiwert");
                }
                // The range rule runs on every set, including sets that change nothing. Its result
                // is not used by the setter.
                ruleAbzweigUeberfallbeiwert.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Ueberfallbeiwert");
                    NotifyPropertyChangedFinished("Ueberfallbeiwert");
                }
            }
        }

        /// <summary>
        /// The attribute Tabelle.<br/>
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("AbzweigDO_Tabelle", -1, false, false, false, false, false, -1, true)]
        public global::Evdania.Basestructures.FullyObservableCollection<global::Evdania.Basestructures.EvdaniaKeyValuePair<double, double>> Tabelle
        {
            // Returns the table collection itself, so callers can add, remove or edit its pairs
            // directly.
            get
            {
                return m_Tabelle;
            }
            set
            {
                 bool changed = false;
                // The collection is compared by reference only. Editing pairs inside the current
                // collection never reaches this setter. This setter also never calls SetModified,
                // so replacing the table does not mark the object modified.
                if (value != m_Tabelle)
                {
                    m_Tabelle = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Tabelle");
                }
                if (changed)
                {
                    NotifyPropertyChanged("Tabelle");
                    NotifyPropertyChangedFinished("Tabelle");
                }
            }
        }

        /// <summary>
        /// The attribute NameTabelle.<br/>
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("AbzweigDO_NameTabelle", -1, false, false, false, false, false, -1, true)]
        public string NameTabelle
        {
            get
            {
                return m_NameTabelle;
            }
            // Like Tabelle, this setter does not call SetModified and does not trim. NameTabelle
            // has no *Old field and is left out of Copy2Old and CopyFromOld.
            set
            {
                 bool changed = false;
                if (value != m_NameTabelle)
                {
                    m_NameTabelle = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("NameTabelle");
                }
                if (changed)
                {
                    NotifyPropertyChanged("NameTabelle");
                    NotifyPropertyChangedFinished("NameTabelle");
                }
            }
        }


        /// <inheritdoc/>
        protected override bool ResultOutput
        {
            get
            {
                // Always returns true for this type.
                return true;
            }
        }

        /// <inheritdoc/>
        protected override string ResultTable
        {
            get
            {
                // Always returns the fixed table name "Abzweig".
                return "Abzweig";
            }
        }

		/// <summary>
		/// Writes the current values into the named parameters of a command that must already
		/// define them, then executes it. Compared with the master-data variant, this set also
		/// writes WasserstandTrocken, ObereHoehe and Exchange. It leaves out Durchmesser, Color,
		/// ColorIndex and ColorLayerName.
		/// </summary>
		private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Abzweigrohr"].Value = Abzweigrohr;
            // A missing reference is written as DBNull.Value. Otherwise only the Id of the
            // referenced pipe is stored, next to the plain name in @Abzweigrohr.
            if (AbzweigrohrRef != null)
            {
                command.Parameters["@AbzweigrohrRef"].Value = AbzweigrohrRef.Id;
            }
            else
            {
                command.Parameters["@AbzweigrohrRef"].Value = DBNull.Value;
            }
            command.Parameters["@Startdurchfluss"].Value = Startdurchfluss;
            command.Parameters["@Wehrhoehe"].Value = Wehrhoehe;
            command.Parameters["@Ueberfallbeiwert"].Value = Ueberfallbeiwert;
            command.Parameters["@Deckelhoehe"].Value = Deckelhoehe;
            command.Parameters["@Ueberstauflaeche"].Value = Ueberstauflaeche;
            command.Parameters["@Kanalart"].Value = Kanalart;
            command.Parameters["@DruckdichterDeckel"].Value = DruckdichterDeckel;
            command.Parameters["@Oberflaeche"].Value = Oberflaeche;
            command.Parameters["@Strasse"].Value = Strasse;
            // The street reference is written the same way as the pipe reference: the referenced
            // object's Id if present, otherwise DBNull.Value.
            if (StrasseRef != null)
            {
                command.Parameters["@StrasseRef"].Value = StrasseRef.Id;
            }
            else
            {
                command.Parameters["@StrasseRef"].Value = DBNull.Value;
            }
            command.Parameters["@Sohlhoehe"].Value = Sohlhoehe;
            command.Parameters["@Anfangswasserstand"].Value = Anfangswasserstand;
            command.Parameters["@KonstanterZufluss"].Value = KonstanterZufluss;
            command.Parameters["@WasserstandTrocken"].Value = WasserstandTrocken;
            command.Parameters["@Gelaendehoehe"].Value = Gelaendehoehe;
            command.Parameters["@Art"].Value = Art;
            command.Parameters["@AnzahlKanten"].Value = AnzahlKanten;
            command.Parameters["@Scheitelhoehe"].Value = Scheitelhoehe;
			command.Parameters["@ObereHoehe"].Value = ObereHoehe;
            command.Parameters["@Exchange"].Value = Exchange;
            command.Parameters["@Zusatztext1"].Value = Zusatztext1;
            command.Parameters["@Zusatztext2"].Value = Zusatztext2;
            // The geometry is not passed as an object. BLOBConverter turns it into a binary value
            // for the parameter.
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Sonderschacht"].Value = Sonderschacht;
            command.Parameters["@Behandlung"].Value = Behandlung;
            command.Parameters["@Kopplung2D"].Value = Kopplung2D;
            command.Parameters["@Schluckvermoegen"].Value = Schluckvermoegen;
            command.Parameters["@Remobilisierung"].Value = Remobilisierung;
            command.Parameters["@RemobilisierungSchwelle"].Value = RemobilisierungSchwelle;
            command.Parameters["@Planungsstatus"].Value = Planungsstatus;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // The command is handed to the date converter together with LastModified, so the
            // converter has the command available when it builds the value.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id is filled only when the command defines it, so the same method serves
            // commands with and without that parameter. It receives the current Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }

            // The returned row count is not checked.
            command.ExecuteNonQuery();
        }

        /// <inheritdoc/>
        protected override bool ModelOutput
        {
            get
            {
                // Always returns true for this type.
                return true;
            }
        }

		/// <summary>
		/// Master-data counterpart of ExecuteDbCommandResult, with the same required-parameter and
		/// null-reference handling. It adds Durchmesser and the three colour parameters and leaves
		/// out WasserstandTrocken, ObereHoehe and Exchange.
		/// </summary>
		private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Abzweigrohr"].Value = Abzweigrohr;
            if (AbzweigrohrRef != null)
            {
                command.Parameters["@AbzweigrohrRef"].Value = AbzweigrohrRef.Id;
            }
            else
            {
                command.Parameters["@AbzweigrohrRef"].Value = DBNull.Value;
            }
            command.Parameters["@Startdurchfluss"].Value = Startdurchfluss;
            command.Parameters["@Wehrhoehe"].Value = Wehrhoehe;
            command.Parameters["@Ueberfallbeiwert"].Value = Ueberfallbeiwert;
            command.Parameters["@Deckelhoehe"].Value = Deckelhoehe;
            command.Parameters["@Ueberstauflaeche"].Value = Ueberstauflaeche;
            command.Parameters["@Kanalart"].Value = Kanalart;
            command.Parameters["@DruckdichterDeckel"].Value = DruckdichterDeckel;
            command.Parameters["@Oberflaeche"].Value = Oberflaeche;
            command.Parameters["@Durchmesser"].Value = Durchmesser;
            command.Parameters["@Strasse"].Value = Strasse;
            if (StrasseRef != null)
            {
                command.Parameters["@StrasseRef"].Value = StrasseRef.Id;
            }
            else
            {
                command.Parameters["@StrasseRef"].Value = DBNull.Value;
            }
            command.Parameters["@Sohlhoehe"].Value = Sohlhoehe;
            command.Parameters["@Anfangswasserstand"].Value = Anfangswasserstand;
            command.Parameters["@KonstanterZufluss"].Value = KonstanterZufluss;
            command.Parameters["@Gelaendehoehe"].Value = Gelaendehoehe;
            command.Parameters["@Art"].Value = Art;
            command.Parameters["@AnzahlKanten"].Value = AnzahlKanten;
            command.Parameters["@Scheitelhoehe"].Value = Scheitelhoehe;
            command.Parameters["@Zusatztext1"].Value = Zusatztext1;
            command.Parameters["@Zusatztext2"].Value = Zusatztext2;
            // As in the result variant, the geometry is stored in binary form through
            // BLOBConverter.
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Sonderschacht"].Value = Sonderschacht;
            command.Parameters["@Behandlung"].Value = Behandlung;
            command.Parameters["@Kopplung2D"].Value = Kopplung2D;
            command.Parameters["@Schluckvermoegen"].Value = Schluckvermoegen;
            command.Parameters["@Remobilisierung"].Value = Remobilisierung;
            command.Parameters["@RemobilisierungSchwelle"].Value = RemobilisierungSchwelle;
            command.Parameters["@Planungsstatus"].Value = Planungsstatus;
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // As in the result variant, @Original_Id is set to the current Id only when the
            // command defines it.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }

            command.ExecuteNonQuery();
        }

#endregion
#endregion

        /// <inheritdoc/>
        protected override void Copy2Old()
        {
            // Saves the current field values as the committed snapshot. Only the Abzweigrohr name
            // is saved, not the resolved AbzweigrohrRef.
            m_TypOld = m_Typ;
            m_AbzweigrohrOld = m_Abzweigrohr;
            m_StartdurchflussOld = m_Startdurchfluss;
            m_WehrhoeheOld = m_Wehrhoehe;
            m_UeberfallbeiwertOld = m_Ueberfallbeiwert;
            // This copies the collection reference, not its contents. Later edits to pairs inside
            // the collection therefore show up in m_TabelleOld as well.
            m_TabelleOld = m_Tabelle;
            m_DeckelhoeheOld = m_Deckelhoehe;
            m_UeberstauflaecheOld = m_Ueberstauflaeche;
            m_KanalartOld = m_Kanalart;
            m_DruckdichterDeckelOld = m_DruckdichterDeckel;
            m_OberflaecheOld =m_Oberflaeche;
            m_DurchmesserOld = m_Durchmesser;
            m_StrasseOld =m_Strasse;
            m_SohlhoeheOld = m_Sohlhoehe;
            m_AnfangswasserstandOld = m_Anfangswasserstand;
            m_KonstanterZuflussOld =m_KonstanterZufluss;
            m_GelaendehoeheOld = m_Gelaendehoehe;
			m_ScheitelhoeheOld =m_Scheitelhoehe;
            m_Zusatztext1Old = m_Zusatztext1;
            m_Zusatztext2Old = m_Zusatztext2;
            m_GeometryOld = m_Geometry;
            m_SonderschachtOld =m_Sonderschacht;
            m_BehandlungOld =m_Behandlung;
            m_Kopplung2DOld =m_Kopplung2D;
            m_SchluckvermoegenOld =m_Schluckvermoegen;
            m_RemobilisierungOld =m_Remobilisierung;
            m_RemobilisierungSchwelleOld =m_RemobilisierungSchwelle;
            m_PlanungsstatusOld =m_Planungsstatus;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        /// <inheritdoc/>
        protected override void CopyFromOld()
        {
			// The snapshot is restored through the public setters, not straight into the fields.
			// Every property that differs from its snapshot therefore runs the full setter logic:
			// SetModified, notifications, trimming, rounding, validation and, for Abzweigrohr,
			// reference resolution.
			Typ = m_TypOld;
            // Restoring the name re-resolves AbzweigrohrRef inside the setter, which is why no
            // reference snapshot is needed.
            Abzweigrohr = m_AbzweigrohrOld;
            Startdurchfluss = m_StartdurchflussOld;
            Wehrhoehe = m_WehrhoeheOld;
            Ueberfallbeiwert = m_UeberfallbeiwertOld;
            // Because only the collection reference was saved, this can bring back an earlier
            // collection instance but not earlier contents of the same instance.
            Tabelle = m_TabelleOld;
            Deckelhoehe = m_DeckelhoeheOld;
            Ueberstauflaeche = m_UeberstauflaecheOld;
            Kanalart = m_KanalartOld;
            DruckdichterDeckel = m_DruckdichterDeckelOld;
            Oberflaeche = m_OberflaecheOld;
            Durchmesser = m_DurchmesserOld;
            Strasse = m_StrasseOld;
            Sohlhoehe = m_SohlhoeheOld;
            Anfangswasserstand = m_AnfangswasserstandOld;
            KonstanterZufluss = m_KonstanterZuflussOld;
            Gelaendehoehe = m_GelaendehoeheOld;
			Scheitelhoehe = m_ScheitelhoeheOld;
            Zusatztext1 = m_Zusatztext1Old;
            Zusatztext2 = m_Zusatztext2Old;
            Geometry = m_GeometryOld;
            Sonderschacht = m_SonderschachtOld;
            Behandlung = m_BehandlungOld;
            Kopplung2D = m_Kopplung2DOld;
            Schluckvermoegen = m_SchluckvermoegenOld;
            Remobilisierung = m_RemobilisierungOld;
            RemobilisierungSchwelle = m_RemobilisierungSchwelleOld;
            Planungsstatus = m_PlanungsstatusOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }


        /// <inheritdoc/>
        protected override void ExecuteDbCommand<DBAttributeTyp>( DbCommand command) 
        {
            // Only the type argument matters: ResultOutputAttribute selects the result parameter
            // set, and any other type selects the master-data set.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
                ExecuteDbCommandResult( command);
            else
                ExecuteDbCommandStamm(command);
        }
#region Constructor

        /// <summary>
        /// Creates a new AbzweigDO object.
        /// </summary>
        public AbzweigDO()
            : base()
        {
        }

        /// <summary>
        /// Runs once per type before first use and creates the shared static rules. Each lambda
        /// calls Validate on the rule field it is assigned to. That works because the lambda runs
        /// only later, after the assignment has finished.
        /// </summary>
        static AbzweigDO() 
        {
            // The reference check is not optional and reports an error. It is validated against
            // the resolved m_AbzweigrohrRef, not against the name string.
            ruleAbzweigAbzweigrohrRef = new ValidationRule<AbzweigDO>(
            	entity => ruleAbzweigAbzweigrohrRef.Validate(entity, entity.m_AbzweigrohrRef),
            	new CheckElement[] { new CheckReference {  Reference = "Abzweigrohr", Typ = ValidationType.Error, Optional = false , Category = "", ErrorNumber = ""} }
            	, ("ruleAbzweigAbzweigrohrRef").GetHashCode()      	, "Abzweigrohr"
        	)
        	;
            // The value must lie above 0, with the boundary excluded, and at most 1, with the
            // boundary included, and a violation is an error. For example, 0 fails, 0.6 and 1
            // pass, and 1.2 fails.
            ruleAbzweigUeberfallbeiwert = new ValidationRule<AbzweigDO>(
            	entity => ruleAbzweigUeberfallbeiwert.Validate(entity, entity.Ueberfallbeiwert),
            	new CheckElement[] {
            		new CheckDouble {
            		     Lower = 0
            		     , IncludeBoundaries = false
            		     , Typ = ValidationType.Error
            		}
            		,
            		new CheckDouble {
            		     Upper = 1
            		     , IncludeBoundaries = true
            		     , Typ = ValidationType.Error
            		}
            	}
      	, ("ruleAbzweigUeberfallbeiwert").GetHashCode()     	, "Ueberfallbeiwert"
        	);
        }
        /// <inheritdoc/>
        public override bool Validate ()
        {
            // The &= operator always evaluates the right side, so the coefficient rule runs even
            // when the base validation has already failed. The reference rule is not part of this
            // result.
            bool isValid = base.Validate();
            isValid &= ruleAbzweigUeberfallbeiwert.IsValid(this);
            return isValid;
        }

        /// <inheritdoc/>
        public override void CheckReferences()
        {
            // The base references are checked first. Then the Abzweigrohr reference is re-resolved
            // from its stored name and the reference rule is evaluated, and its result is
            // discarded.
            base.CheckReferences();
            SetReferenceName(ref m_AbzweigrohrRef, m_Abzweigrohr);
            ruleAbzweigAbzweigrohrRef.IsValid(this);
        }



#endregion
    }
}
