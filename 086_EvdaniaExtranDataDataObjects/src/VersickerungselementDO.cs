/*
 * Extends SpeicherbauwerkDO with a Typ selector, a soil conductivity, Laenge/Breite/Hoehe,
 * Durchmesser, Speicherkoeffizient and a VersickerungsVerlust value, and checks them with static
 * validation rules whose conditional checks depend on Typ. The setters share one pattern: compare,
 * then call SetModified and assign only on a real change, then raise the Started/Changed/Finished
 * notifications, and the validated properties also rerun their rule. Database writes go through
 * ExecuteDbCommand, which picks a result write or a master-data write from its attribute type
 * argument. Copy2Old and CopyFromOld snapshot and restore editable values through the *Old fields.
 * The Hec methods copy values to and from a VersickerungselementHec, Convert adjusts fields after
 * the base conversion to other node types, and GetGipsProperty turns keys into label strings.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Xml.Serialization;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.Extran.Simulation.Netzobjekte;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Business.Framework;
using NetTopologySuite.Geometries;
using System.Collections.Generic;
namespace Evdania.Extran.Data.DataObjects
{
    /*============================================================================*/

    [Serializable]
    [HEConnect(true)]
    [Description("")]
    [ResultOutput("Versickerungselement", true)]
    [DBModel("Versickerungselement", true)]
    public class VersickerungselementDO : SpeicherbauwerkDO, IVersickerungselement, ISpeicherbauwerk, ISchachtelement
    {   
        #region ------------------- Attribute ---------------------------------

        /// <summary>
        /// Selects which conditional checks apply. Rechteck requires Laenge, Breite, Hoehe and
        /// Speicherkoeffizient, plus a top level no higher than the ground. Zylinder requires a
        /// positive Durchmesser. Tabelle requires a non-empty Tabelle (see CheckTabWerteVorhanden).
        /// </summary>
        protected EVersickerungselement m_Typ;
        /// <summary>
        /// The *Old fields are written only by Copy2Old and read back only by CopyFromOld. The
        /// property setters never touch them, so they keep the last snapshot until the next
        /// Copy2Old.
        /// </summary>
        protected EVersickerungselement m_TypOld;
        /// <summary>
        /// Stored in m/s, as stated by the Unit attribute on the HydrLeitfaehigkeit property.
        /// </summary>
        protected double m_HydrLeitfaehigkeit;
        protected double m_HydrLeitfaehigkeitOld;
        /// <summary>
        /// Two levels of check. A value outside 1e-12..0.1, bounds included, is an error. A value
        /// inside that range but below 1e-05 (CheckHydrLeitfaehigkeit) is only a warning. Example:
        /// 5e-6 passes the range check and raises the warning; 0.2 is an error.
        /// </summary>
        public static ValidationRule<VersickerungselementDO> ruleVersickerungselementHydrLeitfaehigkeit = new ValidationRule<VersickerungselementDO>(
            entity => ruleVersickerungselementHydrLeitfaehigkeit.Validate(entity, entity.HydrLeitfaehigkeit),
            new CheckElement[] {
                        new CheckDouble {Lower=1e-12, Upper=0.1, IncludeBoundaries=true, Typ=ValidationType.Error, Category="EXTRAN"},
                        new CheckCondition<VersickerungselementDO> {Condition=(Me) => {return Me.CheckHydrLeitfaehigkeit();}, Message=EvdaniaObjektDO.GetResourceString("VersickerungselementDO_HydrLeitfaehigkeit_ConditionValidator1"), Typ=ValidationType.Warning, Category="EXTRAN"}
                                    }, "ruleVersickerungselementHydrLeitfaehigkeit".GetHashCode(), "HydrLeitfaehigkeit");
        /// <summary>
        /// Null is allowed in general. CheckLaenge turns a missing value into an error only while
        /// Typ is Rechteck.
        /// </summary>
        protected double? m_Laenge;
        protected double? m_LaengeOld;
        /// <summary>
        /// CheckDouble has only a lower bound: values of 0.01 m and above pass, with no upper
        /// limit. The condition check makes a missing Laenge an error for Rechteck.
        /// </summary>
        public static ValidationRule<VersickerungselementDO> ruleVersickerungselementLaenge = new ValidationRule<VersickerungselementDO>(
            entity => ruleVersickerungselementLaenge.Validate(entity, entity.Laenge),
            new CheckElement[] {
                        new CheckDouble {Lower=0.01, IncludeBoundaries=true, Typ=ValidationType.Error, Category="Extran"},
                        new CheckCondition<VersickerungselementDO> {Condition=(Me) => {return Me.CheckLaenge();}, Message=EvdaniaObjektDO.GetResourceString("VersickerungselementDO_Laenge_ConditionValidator1"), Typ=ValidationType.Error, Category="EXTRAN"}
                                    }, "ruleVersickerungselementLaenge".GetHashCode(), "Laenge");
        /// <summary>
        /// Null is tolerated unless Typ is Rechteck, where CheckBreite reports it.
        /// </summary>
        protected double? m_Breite;
        protected double? m_BreiteOld;
        /// <summary>
        /// Same shape as the Laenge rule: an error below 0.01 m, with no upper limit, plus a
        /// presence check for Rechteck.
        /// </summary>
        public static ValidationRule<VersickerungselementDO> ruleVersickerungselementBreite = new ValidationRule<VersickerungselementDO>(
            entity => ruleVersickerungselementBreite.Validate(entity, entity.Breite),
            new CheckElement[] {
                        new CheckDouble {Lower=0.01, IncludeBoundaries=true, Typ=ValidationType.Error, Category="Extran"},
                        new CheckCondition<VersickerungselementDO> {Condition=(Me) => {return Me.CheckBreite();}, Message=EvdaniaObjektDO.GetResourceString("VersickerungselementDO_Breite_ConditionValidator1"), Typ=ValidationType.Error, Category="EXTRAN"}
                                    }, "ruleVersickerungselementBreite".GetHashCode(), "Breite");
        /// <summary>
        /// Null is tolerated unless Typ is Rechteck, where CheckHoehe reports it.
        /// </summary>
        protected double? m_Hoehe;
        protected double? m_HoeheOld;
        /// <summary>
        /// Besides the range and presence checks, this rule runs CheckHoeheGelaende. That check
        /// fails when Sohlhoehe + Hoehe lies above Gelaendehoehe, so a change of Hoehe is the
        /// moment that comparison gets rechecked.
        /// </summary>
        public static ValidationRule<VersickerungselementDO> ruleVersickerungselementHoehe = new ValidationRule<VersickerungselementDO>(
            entity => ruleVersickerungselementHoehe.Validate(entity, entity.Hoehe),
            new CheckElement[] {
                        new CheckDouble {Lower=0.01, IncludeBoundaries=true, Typ=ValidationType.Error, Category="Extran"},
                        new CheckCondition<VersickerungselementDO> {Condition=(Me) => {return Me.CheckHoehe();}, Message=EvdaniaObjektDO.GetResourceString("VersickerungselementDO_Hoehe_ConditionValidator1"), Typ=ValidationType.Error, Category="EXTRAN"},
                        new CheckCondition<VersickerungselementDO> {Condition=(Me) => {return Me.CheckHoeheGelaende();}, Message=EvdaniaObjektDO.GetResourceString("VersickerungselementDO_Hoehe_ConditionValidator2"), Typ=ValidationType.Error, Category="EXTRAN"}
                                    }, "ruleVersickerungselementHoehe".GetHashCode(), "Hoehe");
        /// <summary>
        /// Whole millimetres, as stated by the Unit attribute on Durchmesser.
        /// InternalPropertyChanged resets it to 1000 whenever Typ is changed to anything other than
        /// Zylinder.
        /// </summary>
        protected int? m_Durchmesser;
        protected int? m_DurchmesserOld;
        /// <summary>
        /// No CheckDouble here, and both checks apply only to Zylinder: one requires a value, the
        /// other requires it to be greater than 0.
        /// </summary>
        public static ValidationRule<VersickerungselementDO> ruleVersickerungselementDurchmesser = new ValidationRule<VersickerungselementDO>(
            entity => ruleVersickerungselementDurchmesser.Validate(entity, entity.Durchmesser),
            new CheckElement[] {
                        new CheckCondition<VersickerungselementDO> {Condition=(Me) => {return Me.CheckDurchmesser();}, Message=EvdaniaObjektDO.GetResourceString("VersickerungselementDO_Durchmesser_ConditionValidator1"), Typ=ValidationType.Error, Category="EXTRAN"},
                        new CheckCondition<VersickerungselementDO> {Condition=(Me) => {return Me.CheckRangeDurchmesser();}, Message=EvdaniaObjektDO.GetResourceString("VersickerungselementDO_Durchmesser_ConditionValidator2"), Typ=ValidationType.Error, Category="EXTRAN"}
                                    }, "ruleVersickerungselementDurchmesser".GetHashCode(), "Durchmesser");
        /// <summary>
        /// Null is tolerated unless Typ is Rechteck, where CheckSpeicherkoeffizient reports it.
        /// </summary>
        protected double? m_Speicherkoeffizient;
        protected double? m_SpeicherkoeffizientOld;
        /// <summary>
        /// Allowed range is 0.001..1.0 with bounds included. Example: 0.95 passes and 1.2 is an
        /// error. A missing value is an error for Rechteck only.
        /// </summary>
        public static ValidationRule<VersickerungselementDO> ruleVersickerungselementSpeicherkoeffizient = new ValidationRule<VersickerungselementDO>(
            entity => ruleVersickerungselementSpeicherkoeffizient.Validate(entity, entity.Speicherkoeffizient),
            new CheckElement[] {
                        new CheckDouble {Lower=0.001, Upper=1.0, IncludeBoundaries=true, Typ=ValidationType.Error, Category="Extran"},
                        new CheckCondition<VersickerungselementDO> {Condition=(Me) => {return Me.CheckSpeicherkoeffizient();}, Message=EvdaniaObjektDO.GetResourceString("VersickerungselementDO_Speicherkoeffizient_ConditionValidator1"), Typ=ValidationType.Error, Category="EXTRAN"}
                                    }, "ruleVersickerungselementSpeicherkoeffizient".GetHashCode(), "Speicherkoeffizient");
        /// <summary>
        /// Has no validation rule and no *Old field. It is written only by ExecuteDbCommandResult,
        /// never by the master-data write, and is not part of the snapshot or of the Hec transfer.
        /// </summary>
        protected double m_VersickerungsVerlust;

        #endregion

        #region --------------------- Eigenschaften --------------------------------

        /// <summary>
        /// Get-/Set-Methode für die Eigenschaft 'GIPS_NO_ID'
        /// Nummer eines Elementes in gips
        /// </summary>
        public new static short GIPSNO = 23;

        /// <summary>
        /// Get-/Set-Methode für die Eigenschaft 'NewNamePrefix'
        /// Prefix für Bezeichnungen
        /// </summary>
        public new static string NewNamePrefix = "V";

		/// <summary>
        /// Gibt eine Kennung für die Hilfe zurück
        /// </summary>
        /// <returns></returns>
        public override int GetHelpId()
        {
            // Always 0 for this class.
            return 0;
        }

        /*----------------------------------------------------------------------------*/

		/// <summary>
		/// Get-/Set-Methode für die Eigenschaft 'Typ'
		/// Legt das Vereinfachungsverfahren fest
		/// </summary>
		[ResultOutput("EVersickerungselement", ResultOrder = -1)]
		[DBModel("EVersickerungselement")]
		[Description("Versickerungselementtyp")]
		[EvdaniaMetaData(ResourceName = "VersickerungselementDO_Typ", Visible = true)]
		public EVersickerungselement Typ
		{
			// Typ has no validation rule of its own. The Typ-dependent checks of the other
			// properties only rerun when their own rule or Validate runs.
			get { return m_Typ; }
			set
			{
				// Assigning the current value is a no-op: SetModified is not called and no
				// notification is raised.
				bool changed = false;
				if (value != m_Typ)
				{
					// SetModified runs before the field changes, so the object is already flagged
					// when the new value is stored.
					SetModified();
					m_Typ = value;
					changed = true;
				}
				// Observers always see the three notifications in the same order: Started, then
				// Changed, then Finished.
				if (changed) NotifyPropertyChangedStarted("Typ");
				if (changed) NotifyPropertyChanged("Typ");
				if (changed) NotifyPropertyChangedFinished("Typ");
			}
		}

		/*----------------------------------------------------------------------------*/

		/// <summary>
		/// Get-/Set-Methode für die Eigenschaft 'HydrLeitfaehigkeit'
		/// Hydraulische Leitfähigkeit kf des umgebenden Bodens
		/// </summary>
		[ResultOutput("double", ResultOrder = -1)]
		[DBModel("double")]
		[Description("Hydraulische Leitfähigkeit kf des umgebenden Bodens")]
		[Unit(Extran.Common.Enums.ENetzMengenEinheiten.m_s)]
		[EvdaniaMetaData(ResourceName = "VersickerungselementDO_HydrLeitfaehigkeit",  Visible = true)]
		public double HydrLeitfaehigkeit
		{
			get { return m_HydrLeitfaehigkeit; }
			set
			{
				bool changed = false;
				// Exact double comparison, so even a tiny difference counts as a change and marks
				// the object modified.
				if (value != m_HydrLeitfaehigkeit)
				{
					SetModified();
					m_HydrLeitfaehigkeit = value;
					changed = true;
				}
				if (changed) NotifyPropertyChangedStarted("HydrLeitfaehigkeit");
                // The rule runs on every assignment, even an unchanged one, between the Started
                // and Changed notifications. Its boolean result is discarded here.
                ruleVersickerungselementHydrLeitfaehigkeit.IsValid(this);
				if (changed) NotifyPropertyChanged("HydrLeitfaehigkeit");
				if (changed) NotifyPropertyChangedFinished("HydrLeitfaehigkeit");
			}
		}

		/*----------------------------------------------------------------------------*/

		/// <summary>
		/// Get-/Set-Methode für die Eigenschaft 'Laenge'
		/// Länge des Versickerungselements
		/// </summary>
		[ResultOutput("double", ResultOrder = -1)]
		[DBModel("double")]
		[Description("Länge der Rigole")]
		[Unit(Extran.Common.Enums.ENetzMengenEinheiten.m)]
		[EvdaniaMetaData(ResourceName = "VersickerungselementDO_Laenge",  Visible = true, Nullable = true)]
		public double? Laenge
		{
			get { return m_Laenge; }
			set
			{
				bool changed = false;
				// Lifted nullable comparison: null to null is no change, while null to 2.0 or 2.0
				// to null is a change.
				if (value != m_Laenge)
				{
					SetModified();
					m_Laenge = value;
					changed = true;
				}
				if (changed) NotifyPropertyChangedStarted("Laenge");
                // Reruns the Laenge rule for every assignment, so the Rechteck presence check is
                // evaluated again even when the value stays null.
                ruleVersickerungselementLaenge.IsValid(this);
				if (changed) NotifyPropertyChanged("Laenge");
				if (changed) NotifyPropertyChangedFinished("Laenge");
			}
		}

		/*----------------------------------------------------------------------------*/

		/// <summary>
		/// Get-/Set-Methode für die Eigenschaft 'Breite'
		/// Breite des Versickerungselements
		/// </summary>
		[ResultOutput("double", ResultOrder = -1)]
		[DBModel("double")]
		[Description("Breite der Rigole")]
		[Unit(Extran.Common.Enums.ENetzMengenEinheiten.m)]
		[EvdaniaMetaData(ResourceName = "VersickerungselementDO_Breite",  Visible = true, Nullable = true)]
		public double? Breite
		{
			get { return m_Breite; }
			set
			{
				bool changed = false;
				if (value != m_Breite)
				{
					SetModified();
					m_Breite = value;
					changed = true;
				}
				if (changed) NotifyPropertyChangedStarted("Breite");
                // Runs the Breite rule on every assignment, changed or not, with its result
                // discarded.
                ruleVersickerungselementBreite.IsValid(this);
				if (changed) NotifyPropertyChanged("Breite");
				if (changed) NotifyPropertyChangedFinished("Breite");
			}
		}

		/*----------------------------------------------------------------------------*/

		/// <summary>
		/// Get-/Set-Methode für die Eigenschaft 'Hoehe'
		/// Höhe des Versickerungselements
		/// </summary>
		[ResultOutput("double", ResultOrder = -1)]
		[DBModel("double")]
		[Description("Höhe der Rigole")]
		[Unit(Extran.Common.Enums.ENetzMengenEinheiten.m)]
		[EvdaniaMetaData(ResourceName = "VersickerungselementDO_Hoehe",  Visible = true, Nullable = true)]
		public double? Hoehe
		{
			get { return m_Hoehe; }
			set
			{
				bool changed = false;
				if (value != m_Hoehe)
				{
					SetModified();
					m_Hoehe = value;
					changed = true;
				}
				if (changed) NotifyPropertyChangedStarted("Hoehe");
                // Also reruns CheckHoeheGelaende, so a new Hoehe is compared against the current
                // Sohlhoehe and Gelaendehoehe.
                ruleVersickerungselementHoehe.IsValid(this);
				if (changed) NotifyPropertyChanged("Hoehe");
				if (changed) NotifyPropertyChangedFinished("Hoehe");
			}
		}

		/*----------------------------------------------------------------------------*/

		/// <summary>
		/// Get-/Set-Methode für die Eigenschaft 'Durchmesser'
		/// Zylinderdurchmesser des Versickerungselements
		/// </summary>
		[ResultOutput("int", ResultOrder = -1)]
		[DBModel("int")]
		[Description("Schachtdurchmesser")]
		[Unit(Extran.Common.Enums.ENetzMengenEinheiten.mm)]
		[EvdaniaMetaData(ResourceName = "VersickerungselementDO_Durchmesser",  Visible = true, Nullable = true)]
		public int? Durchmesser
		{
			get { return m_Durchmesser; }
			set
			{
				bool changed = false;
				// Nullable int comparison: null and a number count as different values; two nulls
				// count as equal.
				if (value != m_Durchmesser)
				{
					SetModified();
					m_Durchmesser = value;
					changed = true;
				}
				if (changed) NotifyPropertyChangedStarted("Durchmesser");
                // Runs both Zylinder checks on every assignment, including the reset to 1000 made
                // from InternalPropertyChanged.
                ruleVersickerungselementDurchmesser.IsValid(this);
				if (changed) NotifyPropertyChanged("Durchmesser");
				if (changed) NotifyPropertyChangedFinished("Durchmesser");
			}
		}

		/*----------------------------------------------------------------------------*/

		/// <summary>
		/// Get-/Set-Methode für die Eigenschaft 'Speicherkoeffizient'
		/// Speicherkoeffizient des Versickerungselement
		/// </summary>
		[ResultOutput("double", ResultOrder = -1)]
		[DBModel("double")]
		[Description("Speicherkoeffizient der Rigole nach DWA-A 138")]
		[EvdaniaMetaData(ResourceName = "VersickerungselementDO_Speicherkoeffizient",  Visible = true, Nullable = true)]
		public double? Speicherkoeffizient
		{
			get { return m_Speicherkoeffizient; }
			set
			{
				bool changed = false;
				if (value != m_Speicherkoeffizient)
				{
					SetModified();
					m_Speicherkoeffizient = value;
					changed = true;
				}
				if (changed) NotifyPropertyChangedStarted("Speicherkoeffizient");
                // Runs the range and Rechteck presence checks on every assignment, changed or not.
                ruleVersickerungselementSpeicherkoeffizient.IsValid(this);
				if (changed) NotifyPropertyChanged("Speicherkoeffizient");
				if (changed) NotifyPropertyChangedFinished("Speicherkoeffizient");
			}
		}

		/*----------------------------------------------------------------------------*/

		/// <summary>
		/// Get-/Set-Methode für die Eigenschaft 'VersickerungsVerlust'
		/// Verlust durch Versickerung
		/// </summary>
		[ResultOutput("double", ResultOrder = -1)]
		[Description("")]
		[Unit(Extran.Common.Enums.ENetzMengenEinheiten.cbm)]
		[EvdaniaMetaData(ResourceName = "VersickerungselementDO_VersickerungsVerlust",  Visible = true)]
		public double VersickerungsVerlust
		{
			get { return m_VersickerungsVerlust; }
			// Only the modified flag and the notifications; no rule is attached to this value.
			set
			{
				bool changed = false;
				if (value != m_VersickerungsVerlust)
				{
					SetModified();
					m_VersickerungsVerlust = value;
					changed = true;
				}
				if (changed) NotifyPropertyChangedStarted("VersickerungsVerlust");
				if (changed) NotifyPropertyChanged("VersickerungsVerlust");
				if (changed) NotifyPropertyChangedFinished("VersickerungsVerlust");
			}
		}

		/*----------------------------------------------------------------------------*/
        #endregion

        #region ----------------------- ResultOutput-Methods ---------------------------

        protected override bool ResultOutput
        {
            // Enables the result write, which ExecuteDbCommandResult performs.
            get { return true; }
        }

        /// <summary>
        /// Tabellename, in die bei einer Ergebnis-Ausgabe in die Datenbank der Datensatz geschrieben wird
        /// </summary>
        protected override string ResultTable 	
        {
            // Target table for the result write; it is the same name as the DBModel table on the
            // class attribute.
            get { return "Versickerungselement"; }
        }
    	
    	private void ExecuteDbCommandResult(DbCommand command)
        {       
			command.Parameters["@Typ"].Value = Typ;
			command.Parameters["@HydrLeitfaehigkeit"].Value = HydrLeitfaehigkeit;
			command.Parameters["@Laenge"].Value = Laenge;
			command.Parameters["@Breite"].Value = Breite;
			command.Parameters["@Hoehe"].Value = Hoehe;
			command.Parameters["@Durchmesser"].Value = Durchmesser;
			command.Parameters["@Speicherkoeffizient"].Value = Speicherkoeffizient;
			command.Parameters["@VersickerungsVerlust"].Value = VersickerungsVerlust;
			command.Parameters["@HoeheVollfuellung"].Value = HoeheVollfuellung;
			command.Parameters["@Absetzwirkung"].Value = Absetzwirkung;
			command.Parameters["@VolumenVollfuellung"].Value = VolumenVollfuellung;
			command.Parameters["@Ueberstauflaeche"].Value = Ueberstauflaeche;
			command.Parameters["@Verdunstungsfaktor"].Value = Verdunstungsfaktor;
			command.Parameters["@VerdunstungsVerlust"].Value = VerdunstungsVerlust;
			command.Parameters["@MaxVolumen"].Value = MaxVolumen;
			command.Parameters["@VolumenTrocken"].Value = VolumenTrocken;
			command.Parameters["@Strasse"].Value = Strasse;
			// The reference is stored as its Id. Without a reference, DBNull is written
			// explicitly.
			if (StrasseRef != null)
            {
                command.Parameters["@StrasseRef"].Value = StrasseRef.Id;
            }
            else
                command.Parameters["@StrasseRef"].Value = DBNull.Value;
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
			// The geometry goes into the database as a binary value produced by BLOBConverter.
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
			// LastModified is converted for the given command rather than passed as is.
			command.Parameters["@LastModified"].Value = Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			// @Original_Id is filled only when the command declares it, and it takes the same Id.
			// This lets one method serve commands with and without that parameter.
			if (command.Parameters.IndexOf ("@Original_Id") >= 0) {
				command.Parameters["@Original_Id"].Value = Id;
			}
            // Executes immediately; the affected-row count is ignored.
            command.ExecuteNonQuery();
            return;	
        }
    	
        #endregion ResultOutput-Methods

        #region ------------------------ Stammdaten-Methods ------------------------

    	/// <summary>
    	/// Enables the master-data write, which ExecuteDbCommandStamm performs.
    	/// </summary>
    	protected override bool ModelOutput
        { 
            get 
            {
              return true; 
            } 
        }

    	/// <summary>
    	/// Master-data counterpart of ExecuteDbCommandResult. It writes the input values plus
    	/// Color, ColorIndex and ColorLayerName, and leaves out the loss, volume, dry-level,
    	/// ObereHoehe and Exchange values that only the result write sets.
    	/// </summary>
    	private void ExecuteDbCommandStamm(DbCommand command)
        {       
			command.Parameters["@Typ"].Value = Typ;
			command.Parameters["@HydrLeitfaehigkeit"].Value = HydrLeitfaehigkeit;
			command.Parameters["@Laenge"].Value = Laenge;
			command.Parameters["@Breite"].Value = Breite;
			command.Parameters["@Hoehe"].Value = Hoehe;
			command.Parameters["@Durchmesser"].Value = Durchmesser;
			command.Parameters["@Speicherkoeffizient"].Value = Speicherkoeffizient;
			command.Parameters["@HoeheVollfuellung"].Value = HoeheVollfuellung;
			command.Parameters["@Absetzwirkung"].Value = Absetzwirkung;
			command.Parameters["@VolumenVollfuellung"].Value = VolumenVollfuellung;
			command.Parameters["@Ueberstauflaeche"].Value = Ueberstauflaeche;
			command.Parameters["@Verdunstungsfaktor"].Value = Verdunstungsfaktor;
			command.Parameters["@Strasse"].Value = Strasse;
			// As in the result write: the Id of the reference, or DBNull when there is none.
			if (StrasseRef != null)
            {
                command.Parameters["@StrasseRef"].Value = StrasseRef.Id;
            }
            else
                command.Parameters["@StrasseRef"].Value = DBNull.Value;
			command.Parameters["@Sohlhoehe"].Value = Sohlhoehe;
			command.Parameters["@Anfangswasserstand"].Value = Anfangswasserstand;
			command.Parameters["@KonstanterZufluss"].Value = KonstanterZufluss;
			command.Parameters["@Gelaendehoehe"].Value = Gelaendehoehe;
			command.Parameters["@Art"].Value = Art;
			command.Parameters["@AnzahlKanten"].Value = AnzahlKanten;
			command.Parameters["@Scheitelhoehe"].Value = Scheitelhoehe;
			command.Parameters["@Zusatztext1"].Value = Zusatztext1;
			command.Parameters["@Zusatztext2"].Value = Zusatztext2;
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
			command.Parameters["@LastModified"].Value = Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			// Filled only when the command declares this parameter, set to the current Id.
			if (command.Parameters.IndexOf ("@Original_Id") >= 0) {
				command.Parameters["@Original_Id"].Value = Id;
			}
            command.ExecuteNonQuery();
            return;	
        }

        /// <summary>
        /// Snapshots the editable fields of this class and of its base classes into the *Old
        /// fields. Not included are VersickerungsVerlust, Art, AnzahlKanten, StrasseRef, Id and
        /// LastModified, so CopyFromOld cannot bring those back.
        /// </summary>
        protected override void Copy2Old()
        {
            m_TypOld = m_Typ;
            m_HydrLeitfaehigkeitOld = m_HydrLeitfaehigkeit;
            m_LaengeOld = m_Laenge;
            m_BreiteOld = m_Breite;
            m_HoeheOld = m_Hoehe;
            m_DurchmesserOld = m_Durchmesser;
            m_SpeicherkoeffizientOld = m_Speicherkoeffizient;
            // The snapshot takes m_Tabelle by plain assignment, like the other fields.
            m_TabelleOld = m_Tabelle;
            m_HoeheVollfuellungOld = m_HoeheVollfuellung;
            m_AbsetzwirkungOld = m_Absetzwirkung;
            m_VolumenVollfuellungOld = m_VolumenVollfuellung;
            m_UeberstauflaecheOld = m_Ueberstauflaeche;
            m_VerdunstungsfaktorOld = m_Verdunstungsfaktor;
            m_StrasseOld = m_Strasse;
            m_SohlhoeheOld = m_Sohlhoehe;
            m_AnfangswasserstandOld = m_Anfangswasserstand;
            m_KonstanterZuflussOld = m_KonstanterZufluss;
            m_GelaendehoeheOld = m_Gelaendehoehe;
            m_ScheitelhoeheOld = m_Scheitelhoehe;
            m_Zusatztext1Old = m_Zusatztext1;
            m_Zusatztext2Old = m_Zusatztext2;
            m_GeometryOld = m_Geometry;
            m_SonderschachtOld = m_Sonderschacht;
            m_BehandlungOld = m_Behandlung;
            m_Kopplung2DOld = m_Kopplung2D;
            m_SchluckvermoegenOld = m_Schluckvermoegen;
            m_RemobilisierungOld = m_Remobilisierung;
            m_RemobilisierungSchwelleOld = m_RemobilisierungSchwelle;
            m_PlanungsstatusOld = m_Planungsstatus;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        /// <summary>
        /// Restores the snapshot through the property setters rather than the fields. Each value
        /// that differs therefore marks the object modified, raises notifications and, for
        /// validated properties, reruns its rule. Typ is restored before Durchmesser: if a Typ
        /// change reaches InternalPropertyChanged and sets Durchmesser to 1000, the later
        /// assignment puts back the snapshot value.
        /// </summary>
        protected override void CopyFromOld()
        {
            Typ = m_TypOld;
            HydrLeitfaehigkeit = m_HydrLeitfaehigkeitOld;
            Laenge = m_LaengeOld;
            Breite = m_BreiteOld;
            Hoehe = m_HoeheOld;
            Durchmesser = m_DurchmesserOld;
            Speicherkoeffizient = m_SpeicherkoeffizientOld;
            Tabelle = m_TabelleOld;
            HoeheVollfuellung = m_HoeheVollfuellungOld;
            Absetzwirkung = m_AbsetzwirkungOld;
            VolumenVollfuellung = m_VolumenVollfuellungOld;
            Ueberstauflaeche = m_UeberstauflaecheOld;
            Verdunstungsfaktor = m_VerdunstungsfaktorOld;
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

        /// <summary>
        /// The type argument alone decides the write: ResultOutputAttribute selects the result
        /// write, and any other type selects the master-data write.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {             
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
                ExecuteDbCommandResult(command);
            else
                ExecuteDbCommandStamm(command);
        }

        #endregion stammdaten-Methods

        #region ------------------------ CheckValids ------------------------------------

        /// <summary>
        /// Prüft ob das Objekte gültig ist
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // The &= operator does not short-circuit, so every rule runs even after the base or an
            // earlier rule has failed. Example: if the base returns false, all six rules still run
            // and the result stays false.
            var ok = base.Validate();
            ok &= ruleVersickerungselementHydrLeitfaehigkeit.IsValid(this);
            ok &= ruleVersickerungselementLaenge.IsValid(this);
            ok &= ruleVersickerungselementBreite.IsValid(this);
            ok &= ruleVersickerungselementHoehe.IsValid(this);
            ok &= ruleVersickerungselementDurchmesser.IsValid(this);
            ok &= ruleVersickerungselementSpeicherkoeffizient.IsValid(this);
            return ok;
        }
        #endregion

        #region ------------------------ Import/Export/Convert---------------------------

        /// <summary>
        /// Returns false and changes nothing unless the argument is a VersickerungselementHec.
        /// Otherwise it copies values through the setters, so rules and notifications fire per
        /// property. VolumenVollfuellung, HoeheVollfuellung, KonstanterZufluss, Scheitelhoehe,
        /// Kopplung2D, Schluckvermoegen, the Color fields and VersickerungsVerlust are not
        /// transferred here.
        /// </summary>
        public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
        {
            var hec = itwhhec as VersickerungselementHec;
            if (hec == null)
                return false;
            Typ = hec.Typ;
            HydrLeitfaehigkeit = hec.HydrLeitfaehigkeit;
            Laenge = hec.Laenge;
            Breite = hec.Breite;
            Hoehe = hec.Hoehe;
            Durchmesser = hec.Durchmesser;
            Speicherkoeffizient = hec.Speicherkoeffizient;
			// A null Tabelle in the source leaves the current Tabelle untouched. Otherwise a new
			// collection replaces it, built entry by entry from the source pairs.
			if (hec.Tabelle != null)
			{
				Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
				hec.Tabelle.ForEach(ent =>
				{
					Tabelle.Add(new EvdaniaKeyValuePair<double, double>(ent.Key, ent.Value));
					return;
				});
			}
			Absetzwirkung = hec.Absetzwirkung;
			Ueberstauflaeche = hec.Ueberstauflaeche;
			Verdunstungsfaktor = hec.Verdunstungsfaktor;
			Strasse = hec.Strasse;
			Sohlhoehe = hec.Sohlhoehe;
			Anfangswasserstand = hec.Anfangswasserstand;
			Gelaendehoehe = hec.Gelaendehoehe;
			Zusatztext1 = hec.Zusatztext1;
			Zusatztext2 = hec.Zusatztext2;
			Sonderschacht = hec.Sonderschacht;
			Behandlung = hec.Behandlung;
			Remobilisierung = hec.Remobilisierung;
			RemobilisierungSchwelle = hec.RemobilisierungSchwelle;
			Planungsstatus = hec.Planungsstatus;
			Name = hec.Name;
			// The Id is taken from the source, so the object takes on the identity of the imported
			// record.
			Id = hec.Id;
			Kommentar = hec.Kommentar;
			LastModified = hec.LastModified;
            // All three geometry kinds are tried one after another with no early return. Each kind
            // is copied whenever both this object and the source implement the matching
            // interfaces.
            var ipoint = this as IPunctualGeometry;
            var ipointhec = itwhhec as IPunctualGeometryHec;
            if (ipoint != null && ipointhec != null)
            {
                ipoint.XKoordinate = ipointhec.XKoordinate;
                ipoint.YKoordinate = ipointhec.YKoordinate;
            }
            var iline = this as ILineGeometry;
            var ilinehec = hec as ILineGeometryHec;
            if (iline != null && ilinehec != null)
            {
                HECConverterLineGeometry.Set(iline, ilinehec);
            }
            var ipol = this as IMultiPolygonGeometry;
            var ipolhec = hec as IMultiPolygonGeometryHec;
            if (ipol != null && ipolhec != null)
            {
                HECConverterMultiPolygonGeometry.Set(ipol, ipolhec);
            }
            return true;
        }

        /// <summary>
        /// Builds a new VersickerungselementHec holding the same subset of values that
        /// SetFromDataObjectHecGenerated reads back. A non-null Tabelle is copied into a new list
        /// of KeyValuePairHec entries.
        /// </summary>
        public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
        {
            var hec = new VersickerungselementHec();
            hec.Typ = Typ;
            hec.HydrLeitfaehigkeit = HydrLeitfaehigkeit;
            hec.Laenge = Laenge;
            hec.Breite = Breite;
            hec.Hoehe = Hoehe;
            hec.Durchmesser = Durchmesser;
            hec.Speicherkoeffizient = Speicherkoeffizient;
			if (Tabelle != null)
			{
				hec.Tabelle = new List<KeyValuePairHec<double, double>>();
				Tabelle.ForEach(ent =>
				{
					hec.Tabelle.Add(new KeyValuePairHec<double, double>(ent.Key, ent.Value));
				});
			}
			hec.Absetzwirkung = Absetzwirkung;
			hec.Ueberstauflaeche = Ueberstauflaeche;
			hec.Verdunstungsfaktor = Verdunstungsfaktor;
			hec.Strasse = Strasse;
			hec.Sohlhoehe = Sohlhoehe;
			hec.Anfangswasserstand = Anfangswasserstand;
			hec.Gelaendehoehe = Gelaendehoehe;
			hec.Zusatztext1 = Zusatztext1;
			hec.Zusatztext2 = Zusatztext2;
			hec.Sonderschacht = Sonderschacht;
			hec.Behandlung = Behandlung;
			hec.Remobilisierung = Remobilisierung;
			hec.RemobilisierungSchwelle = RemobilisierungSchwelle;
			hec.Planungsstatus = Planungsstatus;
			hec.Name = Name;
			hec.Id = Id;
			hec.Kommentar = Kommentar;
			hec.LastModified = LastModified;
            // Unlike the import, only one geometry kind is exported. Point is tried first, then
            // line, then multipolygon, and the first match returns at once.
            var ipoint = this as IPunctualGeometry;
            var ipointhec = hec as IPunctualGeometryHec;
            if (ipoint != null && ipointhec != null)
            {
                ipointhec.XKoordinate = ipoint.XKoordinate;
                ipointhec.YKoordinate = ipoint.YKoordinate;
                return hec;
            }
            var iline = this as ILineGeometry;
            var ilinehec = hec as ILineGeometryHec;
            if (iline != null && ilinehec != null)
            {
                HECConverterLineGeometry.Get(iline, ilinehec);
                return hec;
            }
            var ipol = this as IMultiPolygonGeometry;
            var ipolhec = hec as IMultiPolygonGeometryHec;
            if (ipol != null && ipolhec != null)
            {
                HECConverterMultiPolygonGeometry.Get(ipol, ipolhec);
            }
            return hec;
        }

        #endregion

        #region ------------------------ Methods ----------------------------------------

        /// <summary>
        /// Returns the static GIPSNO, which the 'new' declaration uses to hide the base value.
        /// </summary>
        public override short GipsNo { get { return GIPSNO; } }

        public override string GetNewNamePrefix()
        {
            // The static prefix declared above with 'new'.
            return NewNamePrefix;
        }

        public override T Convert<T>()
        {
            // Base conversion first, then fixes by target type. The checks are tried in order and
            // only the first matching branch runs. SchachtDO loses Anfangswasserstand and gets
            // Deckelhoehe from Gelaendehoehe. AuslassDO loses Anfangswasserstand.
            // SpeicherschachtDO maps Tabelle to Tabellarisch and any other Typ to Funktional.
            var newObj = base.Convert<T>();

            // spezielle Felder nachträglich setzen
            if (newObj is SchachtDO)
            {
                (newObj as SchachtDO).Anfangswasserstand = null;
                (newObj as SchachtDO).Deckelhoehe = (newObj as SchachtDO).Gelaendehoehe;
            }
            else if (newObj is AuslassDO)
            {
                (newObj as AuslassDO).Anfangswasserstand = null;
            }
            else if (newObj is SpeicherschachtDO)
            {
                (newObj as SpeicherschachtDO).Typ = Typ == EVersickerungselement.Tabelle ? ESpeicherschacht.Tabellarisch : ESpeicherschacht.Funktional;
                // Only a tabular target receives this object's Tabelle, by plain assignment. A
                // functional target keeps whatever the base conversion produced.
                if ((newObj as SpeicherschachtDO).Typ == ESpeicherschacht.Tabellarisch)
                {
                    (newObj as SpeicherbauwerkDO).Tabelle = Tabelle;
                }
            }
            // Any other target type is returned exactly as base.Convert produced it.
            return newObj;
         }

        public override void TransformHeigth(double heigthdiff)
        {
            // Shifts this class's reference level by the same offset before the base shifts its
            // own heights. Example: 120.40 with heigthdiff -0.25 becomes 120.15.
            SchachtLangzeitExt_Bezugsniveau = SchachtLangzeitExt_Bezugsniveau + heigthdiff;
            base.TransformHeigth(heigthdiff);
        }

        /// <summary>
        /// Ergänzt Prüfung auf Tabelle
        /// </summary>
        /// <returns>Zeigt True, wenn für Tabellenverfahren die Tabelle gültig ist</returns>
        public override bool CheckTabWerteVorhanden()
        {
            // Only the Tabelle type needs table values, and the check fails when the table is null
            // or empty. Every other Typ passes, even without a table.
            if (Typ == EVersickerungselement.Tabelle)
            {
                if (Tabelle == null)
                    return false;
                if (Tabelle.Count == 0)
                    return false;
            }
            return true;
        }

        public bool CheckLaenge()
        {
            // For Rechteck a value must be present. The size limit itself comes from the
            // CheckDouble in the Laenge rule.
            if (Typ == EVersickerungselement.Rechteck)
            {
                if (!Laenge.HasValue)
                    return false;
            }
            return true;
        }

        public bool CheckBreite()
        {
            // Same rule as CheckLaenge, applied to Breite.
            if (Typ == EVersickerungselement.Rechteck)
            {
                if (!Breite.HasValue)
                    return false;
            }
            return true;
        }

        public bool CheckHoehe()
        {
            // Same rule as CheckLaenge, applied to Hoehe.
            if (Typ == EVersickerungselement.Rechteck)
            {
                if (!Hoehe.HasValue)
                    return false;
            }
            return true;
        }

        public bool CheckHoeheGelaende()
        {
            if (Typ == EVersickerungselement.Rechteck)
            {
                // Lifted arithmetic: a null Hoehe makes the sum null, and the comparison with null
                // is false, so this check passes and CheckHoehe reports the gap instead. Example:
                // Sohlhoehe 98.00 + Hoehe 1.50 = 99.50 against Gelaendehoehe 99.20, so the check
                // fails.
                double? oberkanteStautraum = Hoehe + Sohlhoehe;
                double gelaendeHoehe = Gelaendehoehe;
                if (oberkanteStautraum > gelaendeHoehe)
                    return false;
            }
            return true;
        }

        public bool CheckSpeicherkoeffizient()
        {
            if (Typ == EVersickerungselement.Rechteck)
            {
                // Presence only, and only for Rechteck. The 0.001..1.0 range belongs to the rule's
                // CheckDouble.
                if (!Speicherkoeffizient.HasValue)
                    return false;
            }
            return true;
        }

        public bool CheckDurchmesser()
        {
            // Only Zylinder needs a diameter; every other Typ passes.
            if (Typ == EVersickerungselement.Zylinder)
            {
                if (!Durchmesser.HasValue)
                    return false;
            }
            return true;
        }

        public bool CheckRangeDurchmesser()
        {
            if (Typ == EVersickerungselement.Zylinder)
            {
                // A null Durchmesser compares false, so this range check passes it and leaves a
                // missing value to CheckDurchmesser. Example: 0 or -50 fails; 800 passes.
                if (Durchmesser <= 0)
                    return false;
            }
            return true;
        }

        public bool CheckHydrLeitfaehigkeit()
        {
            // Used as a warning condition only. Example: 2e-6 lies inside the error range
            // 1e-12..0.1 but still returns false here.
            if (HydrLeitfaehigkeit < 1e-05)
                return false;
            return true;
        }

        #endregion Methods

        #region --------------------- Eventhandler -------------------------

        protected override void InternalPropertyChanged(string property)
        {
            // The base handling runs first, then this class's reaction to a Typ change.
            base.InternalPropertyChanged(property);
            // Runs whenever "Typ" is reported and the new Typ is not Zylinder. Durchmesser is then
            // set to 1000 through its setter, which marks the object modified, raises
            // notifications and reruns the Durchmesser rule. Switching to Zylinder keeps the
            // current diameter.
            if (property == "Typ" && Typ != EVersickerungselement.Zylinder)
            {
                Durchmesser = 1000;
            }
        }
        #endregion

        #region ----------------------- Methodik für Hydraulikmodell ------------------

        /// <summary>
        /// gibt ech passendes Property zurück
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public override string GetGipsProperty(string content)
        {
            // Unknown keys and null values yield an empty string, never null, except where the
            // name, comment or Zusatztext properties themselves return null.
            string s_result = "";
            switch (content)
            {
                case "name":
                    s_result = Name;
                    break;
                case "kommentar":
                    s_result = Kommentar;
                    break;
                case "zt1":
                    s_result = Zusatztext1forMap;
                    break;
                case "zt2":
                    s_result = Zusatztext2forMap;
                    break;
                case "gelaendehoehe2":
                    // The guard tests Gelaendehoehe0 while the text is formatted from
                    // Gelaendehoehe; when the guard fails the label stays empty. Two decimals here
                    // and three for the "3" keys, as in 98.40 and 98.400.
                    if (Gelaendehoehe0 != null)
                        s_result = Gelaendehoehe.ToString("0.00", nfiNetzplan);
                    break;
                case "gelaendehoehe3":
                    if (Gelaendehoehe0 != null)
                        s_result = Gelaendehoehe.ToString("0.000", nfiNetzplan);
                    break;
                case "sohlhoehe2":
                    if (Sohlhoehe0 != null)
                        s_result = Sohlhoehe.ToString("0.00", nfiNetzplan);
                    break;
                case "sohlhoehe3":
                    s_result = Sohlhoehe.ToString("0.000", nfiNetzplan);
                    break;
                case "schachttiefe2":
                    if (Sohlhoehe0 != null && Gelaendehoehe0 != null)
                        s_result = (Gelaendehoehe - Sohlhoehe0.Value).ToString("0.00", nfiNetzplan);
                    break;
                case "schachttiefe3":
                    if (Sohlhoehe0 != null && Gelaendehoehe0 != null)
                        s_result = (Gelaendehoehe - Sohlhoehe0.Value).ToString("0.000", nfiNetzplan);
                    break;
                default:
                    {
                        // Any other key is looked up as a public property whose name matches
                        // exactly, including case. A missing property or a null value gives "",
                        // otherwise the value's ToString().
                        System.Reflection.PropertyInfo pi = GetType().GetProperty(content);
                        if (pi != null)
                        {
                            s_result = pi.GetValue(this, null)?.ToString() ?? "";
                        }
                    }
                    break;
            }
            return s_result;
        }

        public override bool CanBeCreatedFrom(Type geometryType)
        {
            // Only exact NetTopologySuite Point or Polygon types qualify, since the check compares
            // types for equality. LineString, MultiPolygon and any subclass return false.
            if (geometryType == typeof(Point) || geometryType == typeof(Polygon))
                return true;
            return false;
        }
        #endregion
    }
}
