/*
 * Keeps the editable values of a flow-control element on top of the pipe data object it inherits
 * from, adding a change rate, a maximum flow, an optional maximum backflow, a flag and an unsaved
 * Sollwert. Each setter rounds the value, compares it with the stored one, calls SetModified on a
 * real change and raises Started, Changed and Finished notifications; the two bounded values also
 * run their static validation rules. ExecuteDbCommand chooses between a result and a model
 * parameter set, fills the command and executes it, while Copy2Old and CopyFromOld take and
 * restore a snapshot of every persisted field. SetFromDataObjectHecGenerated and
 * GetDataObjectHecGenerated copy values and geometry to and from QReglerHec, and GetGipsProperty
 * turns keywords into display text.
 */
using System;
using System.ComponentModel;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Simulation;
using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Dataobject of the hydraulic control element "QRegler".
    /// </summary>
    [Serializable]
    [HEConnect(true)]
    [Description("")]
    [ResultOutput("QRegler", true)]
    [DBModel("QRegler", true)]
    public class QReglerDO : RohrDO, IQRegler, IRohr
    {
        /// <summary>
        /// "Aenderungsmass" member variable.
        /// </summary>
        protected double m_Aenderungsmass;
        /// <summary>
        /// Previous value of property "Aenderungsmass".
        /// </summary>
        protected double m_AenderungsmassOld;
        /// <summary>
        /// ValidationRule for "Aenderungsmass".
        /// </summary>
        public static ValidationRule<QReglerDO> ruleQReglerAenderungsmass =
            new ValidationRule<QReglerDO>(entity => ruleQReglerAenderungsmass.Validate(entity,
                    entity.Aenderungsmass),
                new CheckElement[]
                {
                    new CheckDouble()
                    {
                        // Values from zero upward pass; IncludeBoundaries admits the bound itself,
                        // so 0.0 is valid and -0.001 fails as an Error in the Extran category. The
                        // validate lambda above refers to this same static field, which works
                        // because it runs only when IsValid is called, after initialization has
                        // finished.
                        Lower = 0.0,
                        IncludeBoundaries = true,
                        Typ = ValidationType.Error,
                        Category = "Extran",
                    }
                },
                "ruleQReglerAenderungsmass".GetHashCode(),
                "Aenderungsmass");

        /// <summary>
        /// "MaxRueckfluss" member variable.
        /// </summary>
        protected double? m_MaxRueckfluss;
        /// <summary>
        /// Previous value of property "MaxRueckfluss".
        /// </summary>
        protected double? m_MaxRueckflussOld;

        /// <summary>
        /// "Maximum" member variable.
        /// </summary>
        protected double m_Maximum;
        /// <summary>
        /// Previous value of property "Maximum".
        /// </summary>
        protected double m_MaximumOld;
        /// <summary>
        /// ValidationRule for "Maximum".
        /// </summary>
        public static ValidationRule<QReglerDO> ruleQReglerMaximum =
            new ValidationRule<QReglerDO>(entity => ruleQReglerMaximum.Validate(entity,
                    entity.Maximum),
                new CheckElement[]
                {
                    new CheckDouble()
                    {
                        // Same lower bound as the change rate: a Maximum of 0.0 passes and any
                        // negative flow is reported as an Error.
                        Lower = 0.0,
                        IncludeBoundaries = true,
                        Typ = ValidationType.Error,
                        Category = "Extran",
                    }
                },
                "ruleQReglerMaximum".GetHashCode(),
                "Maximum");

        /// <summary>
        /// "Sollwert" member variable.
        /// </summary>
        protected double? m_Sollwert;

        /// <summary>
        /// "MaxRueckflussWieDurchfluss" member variable.
        /// </summary>
        protected bool m_MaxRueckflussWieDurchfluss;
        /// <summary>
        /// Previous value of property "MaxRueckflussWieDurchfluss".
        /// </summary>
        protected bool m_MaxRueckflussWieDurchflussOld;

        /// <summary>
        /// ValidationRule fuer die Klasse QReglerDO.
        /// </summary>
        public static ValidationRule<QReglerDO> ruleQRegler =
            new ValidationRule<QReglerDO>(entity => ruleQRegler.Validate(entity,
                    entity.Name),
                new CheckElement[]
                {
                    new CheckCondition<QReglerDO>
                    {
                        // The rule is attached to Name, but its outcome comes from
                        // CheckSteuerungMessdaten on the whole entity, so it judges the object as
                        // a whole rather than one value. The message text is looked up from
                        // resources once, when the static field is initialized.
                        Typ = ValidationType.Error,
                        Category = "EXTRAN",
                        Condition = Me => Me.CheckSteuerungMessdaten(),
                        Message = GetResourceString("QReglerDO_CV_ConditionClassValidator1")
                    }
                },
                "ruleQRegler".GetHashCode(),
                "");

        /// <summary>
        /// Gets the helpID for the dataobject.
        /// </summary>
        /// <returns>Returns the helpId.</returns>
        public override int GetHelpId()
        {
            // A fixed 0 for every instance, whatever its state.
            return 0;
        }

        /// <summary>
        /// Gets the value for the property "Aenderungsmass" via the member variable.
        /// </summary>
        /// <returns>The property value.</returns>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Änderungsmaß")]
        [Unit("cbm_s_pro_s", "cbm/(s*s)", "Kubikmeter pro Sekunde pro Sekunde (Änderungsmaß)")]
        [EvdaniaMetaData("QReglerDO_Aenderungsmass", 5, false, true, false, false, false, -1, true)]
        public double Aenderungsmass
        {
            get
            {
                return m_Aenderungsmass;
            }
            set
            {
                bool raiseEvent = false;
                // Rounding to five decimals happens before the comparison, so a write that differs
                // only beyond the fifth decimal counts as no change: with 0.12346 stored, setting
                // 0.1234638 rounds to 0.12346, raises no events and does not call SetModified.
                value = Math.Round(value, 5);
                if (value != m_Aenderungsmass)
                {
                    // SetModified is reached only on a real change, and before any notification
                    // goes out.
                    SetModified();
                    m_Aenderungsmass = Math.Round(value, 5);
                    raiseEvent = true;
                };
                // For a change the order is Started, rule check, Changed, Finished; when nothing
                // changed, only the rule check runs.
                if (raiseEvent) NotifyPropertyChangedStarted("Aenderungsmass");
                // The result of IsValid is discarded, so a negative value is still stored and the
                // setter does not throw.
                ruleQReglerAenderungsmass.IsValid(this);
                if (raiseEvent)
                {
                    NotifyPropertyChanged("Aenderungsmass");
                    NotifyPropertyChangedFinished("Aenderungsmass");
                };
            }
        }

        /// <summary>
        /// Gets the value for the property "MaxRueckfluss" via the member variable.
        /// </summary>
        /// <returns>The property value.</returns>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Maximaler Rückfluss bei Fließumkehr")]
        [Unit("cbm_s", "cbm/s", "Kubikmeter pro Sekunde ")]
        [EvdaniaMetaData("QReglerDO_MaxRueckfluss", 4, true, true, false, false, false, -1, true)]
        public double? MaxRueckfluss
        {
            get
            {
                return m_MaxRueckfluss;
            }
            set
            {
                bool raiseEvent = false;
                // Null passes through unrounded; any other value is rounded to four decimals
                // before the comparison, so 0.25004 becomes 0.25.
                if (value != null)
                    value = Math.Round(value.Value, 4);
                // Lifted comparison on double?: null against null counts as equal and null against
                // a number as different, so clearing a set value and setting a cleared one both
                // raise events.
                if (value != m_MaxRueckfluss)
                {
                    SetModified();
                    // The null branch is needed because .Value on an empty nullable would throw
                    // InvalidOperationException.
                    if (value == null)
                        m_MaxRueckfluss = value;
                    else
                        m_MaxRueckfluss = Math.Round(value.Value, 4);
                    raiseEvent = true;
                };
                // No validation rule runs for this property, unlike the change rate and Maximum;
                // Started, Changed and Finished are raised back to back.
                if (raiseEvent) NotifyPropertyChangedStarted("MaxRueckfluss");
                if (raiseEvent)
                {
                    NotifyPropertyChanged("MaxRueckfluss");
                    NotifyPropertyChangedFinished("MaxRueckfluss");
                };
            }
        }

        /// <summary>
        /// Gets the value for the property "Maximum" via the member variable.
        /// </summary>
        /// <returns>The property value.</returns>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Maximaler Durchfluss")]
        [Unit("cbm_s", "cbm/s", "Kubikmeter pro Sekunde ")]
        [EvdaniaMetaData("QReglerDO_Maximum", 4, false, true, false, false, false, -1, true)]
        public double Maximum
        {
            get
            {
                return m_Maximum;
            }
            set
            {
                bool raiseEvent = false;
                // Four-decimal rounding, so 1.23456 is stored as 1.2346; that stored value is what
                // GetGipsProperty later formats.
                value = Math.Round(value, 4);
                if (value != m_Maximum)
                {
                    SetModified();
                    m_Maximum = Math.Round(value, 4);
                    raiseEvent = true;
                };
                if (raiseEvent) NotifyPropertyChangedStarted("Maximum");
                // Runs ruleQReglerMaximum on every write, changed or not; a negative value is kept
                // even though the rule flags it.
                ruleQReglerMaximum.IsValid(this);
                if (raiseEvent)
                {
                    NotifyPropertyChanged("Maximum");
                    NotifyPropertyChangedFinished("Maximum");
                };
            }
        }

        /// <summary>
        /// Gets the value for the property "Sollwert" via the member variable.
        /// Sets the value and notifies the change via the member variable.
        /// </summary>
        /// <returns>The property value.</returns>
        /// <param name="value">The new property value.</param>
        [Description("")]
        [Unit("cbm_s", "cbm/s", "Kubikmeter pro Sekunde ")]
        [EvdaniaMetaData("QReglerDO_Sollwert", -1, true, false, false, false, false, -1, true)]
        public double? Sollwert
        {
            get
            {
                return m_Sollwert;
            }
            set
            {
                bool raiseEvent = false;
                // The value is compared and stored exactly as given, without rounding and without
                // a SetModified call. It is not part of Copy2Old, CopyFromOld, either database
                // command or the HEC conversion, so it lives only on this instance.
                if (value != m_Sollwert)
                {

                    m_Sollwert = value;
                    raiseEvent = true;
                };
                if (raiseEvent) NotifyPropertyChangedStarted("Sollwert");
                if (raiseEvent)
                {
                    NotifyPropertyChanged("Sollwert");
                    NotifyPropertyChangedFinished("Sollwert");
                };
            }
        }

        /// <summary>
        /// Gets the value for the property "MaxRueckflussWieDurchfluss" via the member variable.
        /// Sets the value and notifies the change via the member variable.
        /// </summary>
        /// <returns>The property value.</returns>
        /// <param name="value">The new property value.</param>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("QReglerDO_MaxRueckflussWieDurchfluss", -1, false, true, false, false, false, -1, true)]
        public bool MaxRueckflussWieDurchfluss
        {
            get
            {
                return m_MaxRueckflussWieDurchfluss;
            }
            set
            {
                bool raiseEvent = false;
                // Plain bool comparison: toggling calls SetModified and raises the three
                // notifications, while setting the same value does nothing.
                if (value != m_MaxRueckflussWieDurchfluss)
                {
                    SetModified();
                    m_MaxRueckflussWieDurchfluss = value;
                    raiseEvent = true;
                };
                if (raiseEvent) NotifyPropertyChangedStarted("MaxRueckflussWieDurchfluss");
                if (raiseEvent)
                {
                    NotifyPropertyChanged("MaxRueckflussWieDurchfluss");
                    NotifyPropertyChangedFinished("MaxRueckflussWieDurchfluss");
                };
            }
        }

        /// <summary>
        /// Gets a flag if the attributes of this dataobject have to be transferred to 
        /// the result database.
        /// </summary>
        protected override bool ResultOutput => true;

        /// <summary>
        /// Gets the name of the database table for the results.
        /// </summary>
        protected override string ResultTable => "QRegler";

        /// <summary>
        /// Executes the SQL command to store the result attributes of this dataobject.
        /// </summary>
        /// <param name="command">SQl command to execute.</param>
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
            // Parameters are looked up by name, so the command must already carry every parameter
            // named below; only @Original_Id is tested for before use. Most values come from
            // inherited properties.
            command.Parameters["@Aenderungsmass"].Value = Aenderungsmass;
            command.Parameters["@MaxRueckfluss"].Value = MaxRueckfluss;
            command.Parameters["@Maximum"].Value = Maximum;
            command.Parameters["@MaxRueckflussWieDurchfluss"].Value = MaxRueckflussWieDurchfluss;
            command.Parameters["@Laenge"].Value = Laenge;
            command.Parameters["@Rauigkeitsbeiwert"].Value = Rauigkeitsbeiwert;
            command.Parameters["@Rueckschlagklappe"].Value = Rueckschlagklappe;
            command.Parameters["@KonstanterZufluss"].Value = KonstanterZufluss;
            command.Parameters["@KonstanterZuflussTezg"].Value = KonstanterZuflussTezg;
            command.Parameters["@Anzahl"].Value = Anzahl;
            command.Parameters["@HatFlaeche"].Value = HatFlaeche;
            command.Parameters["@Rauigkeitsansatz"].Value = Rauigkeitsansatz;
            command.Parameters["@GeschwindigkeitVollfuellung"].Value = GeschwindigkeitVollfuellung;
            command.Parameters["@DurchflussVollfuellung"].Value = DurchflussVollfuellung;
            command.Parameters["@Querschnitt"].Value = Querschnitt;
            command.Parameters["@Teileinzugsgebiet"].Value = Teileinzugsgebiet;
            // A referenced object is stored by its Id, and a missing reference is written as
            // DBNull.Value so that the column receives SQL NULL. The same pattern repeats for the
            // other four references below.
            if (TeileinzugsgebietRef != null)
                command.Parameters["@TeileinzugsgebietRef"].Value = TeileinzugsgebietRef.Id;
            else
                command.Parameters["@TeileinzugsgebietRef"].Value = DBNull.Value;
            command.Parameters["@Gefaelle"].Value = Gefaelle;
            command.Parameters["@GeschwindigkeitTrocken"].Value = GeschwindigkeitTrocken;
            command.Parameters["@Strasse"].Value = Strasse;
            if (StrasseRef != null)
                command.Parameters["@StrasseRef"].Value = StrasseRef.Id;
            else
                command.Parameters["@StrasseRef"].Value = DBNull.Value;
            command.Parameters["@Gesamtflaeche"].Value = Gesamtflaeche;
            command.Parameters["@Kanalart"].Value = Kanalart;
            command.Parameters["@BerechneteLaenge"].Value = BerechneteLaenge;
            command.Parameters["@ZeitmusterZufluss"].Value = ZeitmusterZufluss;
            if (ZeitmusterZuflussRef != null)
                command.Parameters["@ZeitmusterZuflussRef"].Value = ZeitmusterZuflussRef.Id;
            else
                command.Parameters["@ZeitmusterZuflussRef"].Value = DBNull.Value;
            command.Parameters["@Abflussart"].Value = Abflussart;
            command.Parameters["@RauhigkeitAnzeige"].Value = RauhigkeitAnzeige;
            command.Parameters["@Einzugsgebiet"].Value = Einzugsgebiet;
            command.Parameters["@BefestigteFlaeche"].Value = BefestigteFlaeche;
            command.Parameters["@UnbefestigteFlaeche"].Value = UnbefestigteFlaeche;
            command.Parameters["@Transporthaltung"].Value = Transporthaltung;
            command.Parameters["@HasGegengefaelle"].Value = HasGegengefaelle;
            command.Parameters["@Regenschreiberzuordnung"].Value = Regenschreiberzuordnung;
            command.Parameters["@WasserstandUntenTrocken"].Value = WasserstandUntenTrocken;
            command.Parameters["@WasserstandObenTrocken"].Value = WasserstandObenTrocken;
            command.Parameters["@Profiltyp"].Value = Profiltyp;
            command.Parameters["@Sonderprofilbezeichnung"].Value = Sonderprofilbezeichnung;
            if (SonderprofilbezeichnungRef != null)
                command.Parameters["@SonderprofilbezeichnungRef"].Value = SonderprofilbezeichnungRef.Id;
            else
                command.Parameters["@SonderprofilbezeichnungRef"].Value = DBNull.Value;
            command.Parameters["@Geometrie1"].Value = Geometrie1;
            command.Parameters["@Geometrie2"].Value = Geometrie2;
            command.Parameters["@Geometrie3"].Value = Geometrie3;
            command.Parameters["@Geometrie4"].Value = Geometrie4;
            command.Parameters["@SohlhoeheUnten"].Value = SohlhoeheUnten;
            command.Parameters["@SohlhoeheOben"].Value = SohlhoeheOben;
            command.Parameters["@SchachtOben"].Value = SchachtOben;
            if (SchachtObenRef != null)
                command.Parameters["@SchachtObenRef"].Value = SchachtObenRef.Id;
            else
                command.Parameters["@SchachtObenRef"].Value = DBNull.Value;
            command.Parameters["@SchachtUnten"].Value = SchachtUnten;
            if (SchachtUntenRef != null)
                command.Parameters["@SchachtUntenRef"].Value = SchachtUntenRef.Id;
            else
                command.Parameters["@SchachtUntenRef"].Value = DBNull.Value;
            command.Parameters["@DurchflussTrocken"].Value = DurchflussTrocken;
            command.Parameters["@Ereignisbilanzierung"].Value = Ereignisbilanzierung;
            command.Parameters["@EreignisGrenzwertEnde"].Value = EreignisGrenzwertEnde;
            command.Parameters["@EreignisGrenzwertAnfang"].Value = EreignisGrenzwertAnfang;
            command.Parameters["@EreignisTrenndauer"].Value = EreignisTrenndauer;
            command.Parameters["@EreignisIndividuell"].Value = EreignisIndividuell;
            command.Parameters["@Zusatztext1"].Value = Zusatztext1;
            command.Parameters["@Zusatztext2"].Value = Zusatztext2;
            // Geometry is serialized through BLOBConverter.ToBLOB rather than assigned as an
            // object.
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Planungsstatus"].Value = Planungsstatus;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // The converter receives the command as well as the value, so the stored form of
            // LastModified can depend on the command it goes into.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id is optional: a command that lacks it skips this step, and one that has
            // it receives the current Id, the same value as @Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0) { command.Parameters["@Original_Id"].Value = Id; }
            // Runs the statement at once; the returned row count is ignored.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Gets a flag if the attributes of this dataobject have to be transferred to 
        /// the model.
        /// </summary>
        protected override bool ModelOutput => true;

        /// <summary>
        /// Executes the SQL command to store the model attributes of this dataobject.
        /// </summary>
        /// <param name="command">SQl command to execute.</param>
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
            // The column set differs from the result command. It also writes Eintrittsverlust,
            // Austrittsverlust, Wandreibungsverlust, Individualkonzept, HydraulischerRadius,
            // Materialart, Inliner, Wanddicke, Material and the three Color values. It leaves out
            // HatFlaeche, GeschwindigkeitTrocken, HasGegengefaelle, Regenschreiberzuordnung, both
            // WasserstandTrocken values and DurchflussTrocken.
            command.Parameters["@Aenderungsmass"].Value = Aenderungsmass;
            command.Parameters["@MaxRueckfluss"].Value = MaxRueckfluss;
            command.Parameters["@Maximum"].Value = Maximum;
            command.Parameters["@MaxRueckflussWieDurchfluss"].Value = MaxRueckflussWieDurchfluss;
            command.Parameters["@Laenge"].Value = Laenge;
            command.Parameters["@Rauigkeitsbeiwert"].Value = Rauigkeitsbeiwert;
            command.Parameters["@Eintrittsverlust"].Value = Eintrittsverlust;
            command.Parameters["@Austrittsverlust"].Value = Austrittsverlust;
            command.Parameters["@Wandreibungsverlust"].Value = Wandreibungsverlust;
            command.Parameters["@Rueckschlagklappe"].Value = Rueckschlagklappe;
            command.Parameters["@KonstanterZufluss"].Value = KonstanterZufluss;
            command.Parameters["@KonstanterZuflussTezg"].Value = KonstanterZuflussTezg;
            command.Parameters["@Anzahl"].Value = Anzahl;
            command.Parameters["@Rauigkeitsansatz"].Value = Rauigkeitsansatz;
            command.Parameters["@GeschwindigkeitVollfuellung"].Value = GeschwindigkeitVollfuellung;
            command.Parameters["@DurchflussVollfuellung"].Value = DurchflussVollfuellung;
            command.Parameters["@Querschnitt"].Value = Querschnitt;
            command.Parameters["@Teileinzugsgebiet"].Value = Teileinzugsgebiet;
            // References are handled as in the result command: Id when set, DBNull.Value
            // otherwise.
            if (TeileinzugsgebietRef != null)
                command.Parameters["@TeileinzugsgebietRef"].Value = TeileinzugsgebietRef.Id;
            else
                command.Parameters["@TeileinzugsgebietRef"].Value = DBNull.Value;
            command.Parameters["@Gefaelle"].Value = Gefaelle;
            command.Parameters["@Strasse"].Value = Strasse;
            if (StrasseRef != null)
                command.Parameters["@StrasseRef"].Value = StrasseRef.Id;
            else
                command.Parameters["@StrasseRef"].Value = DBNull.Value;
            command.Parameters["@Gesamtflaeche"].Value = Gesamtflaeche;
            command.Parameters["@Kanalart"].Value = Kanalart;
            command.Parameters["@BerechneteLaenge"].Value = BerechneteLaenge;
            command.Parameters["@ZeitmusterZufluss"].Value = ZeitmusterZufluss;
            if (ZeitmusterZuflussRef != null)
                command.Parameters["@ZeitmusterZuflussRef"].Value = ZeitmusterZuflussRef.Id;
            else
                command.Parameters["@ZeitmusterZuflussRef"].Value = DBNull.Value;
            command.Parameters["@Abflussart"].Value = Abflussart;
            command.Parameters["@Individualkonzept"].Value = Individualkonzept;
            command.Parameters["@HydraulischerRadius"].Value = HydraulischerRadius;
            command.Parameters["@RauhigkeitAnzeige"].Value = RauhigkeitAnzeige;
            command.Parameters["@Materialart"].Value = Materialart;
            command.Parameters["@Einzugsgebiet"].Value = Einzugsgebiet;
            command.Parameters["@BefestigteFlaeche"].Value = BefestigteFlaeche;
            command.Parameters["@UnbefestigteFlaeche"].Value = UnbefestigteFlaeche;
            command.Parameters["@Transporthaltung"].Value = Transporthaltung;
            command.Parameters["@Inliner"].Value = Inliner;
            command.Parameters["@Wanddicke"].Value = Wanddicke;
            command.Parameters["@Profiltyp"].Value = Profiltyp;
            command.Parameters["@Sonderprofilbezeichnung"].Value = Sonderprofilbezeichnung;
            if (SonderprofilbezeichnungRef != null)
                command.Parameters["@SonderprofilbezeichnungRef"].Value = SonderprofilbezeichnungRef.Id;
            else
                command.Parameters["@SonderprofilbezeichnungRef"].Value = DBNull.Value;
            command.Parameters["@Geometrie1"].Value = Geometrie1;
            command.Parameters["@Geometrie2"].Value = Geometrie2;
            command.Parameters["@Geometrie3"].Value = Geometrie3;
            command.Parameters["@Geometrie4"].Value = Geometrie4;
            command.Parameters["@SohlhoeheUnten"].Value = SohlhoeheUnten;
            command.Parameters["@SohlhoeheOben"].Value = SohlhoeheOben;
            command.Parameters["@SchachtOben"].Value = SchachtOben;
            if (SchachtObenRef != null)
                command.Parameters["@SchachtObenRef"].Value = SchachtObenRef.Id;
            else
                command.Parameters["@SchachtObenRef"].Value = DBNull.Value;
            command.Parameters["@SchachtUnten"].Value = SchachtUnten;
            if (SchachtUntenRef != null)
                command.Parameters["@SchachtUntenRef"].Value = SchachtUntenRef.Id;
            else
                command.Parameters["@SchachtUntenRef"].Value = DBNull.Value;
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
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // The same optional @Original_Id handling as in ExecuteDbCommandResult.
            if (command.Parameters.IndexOf("@Original_Id") >= 0) { command.Parameters["@Original_Id"].Value = Id; }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Copies the last approved attributes in the corresponding member field.
        /// </summary>
        protected override void Copy2Old()
        {
            // Snapshots the raw member fields and bypasses the setters, so no rounding,
            // SetModified or notification happens. Until this has run once, the Old fields hold
            // their defaults (0, null, false), and CopyFromOld would restore those defaults.
            m_AenderungsmassOld = m_Aenderungsmass;
            m_MaxRueckflussOld = m_MaxRueckfluss;
            m_MaximumOld = m_Maximum;
            m_MaxRueckflussWieDurchflussOld = m_MaxRueckflussWieDurchfluss;
            m_LaengeOld = m_Laenge;
            m_RauigkeitsbeiwertOld = m_Rauigkeitsbeiwert;
            m_EintrittsverlustOld = m_Eintrittsverlust;
            m_AustrittsverlustOld = m_Austrittsverlust;
            m_WandreibungsverlustOld = m_Wandreibungsverlust;
            m_RueckschlagklappeOld = m_Rueckschlagklappe;
            m_KonstanterZuflussOld = m_KonstanterZufluss;
            m_KonstanterZuflussTezgOld = m_KonstanterZuflussTezg;
            m_AnzahlOld = m_Anzahl;
            m_RauigkeitsansatzOld = m_Rauigkeitsansatz;
            m_GeschwindigkeitVollfuellungOld = m_GeschwindigkeitVollfuellung;
            m_DurchflussVollfuellungOld = m_DurchflussVollfuellung;
            m_QuerschnittOld = m_Querschnitt;
            m_TeileinzugsgebietOld = m_Teileinzugsgebiet;
            m_StrasseOld = m_Strasse;
            m_GesamtflaecheOld = m_Gesamtflaeche;
            m_KanalartOld = m_Kanalart;
            m_ZeitmusterZuflussOld = m_ZeitmusterZufluss;
            m_AbflussartOld = m_Abflussart;
            m_IndividualkonzeptOld = m_Individualkonzept;
            m_HydraulischerRadiusOld = m_HydraulischerRadius;
            m_RauhigkeitAnzeigeOld = m_RauhigkeitAnzeige;
            m_MaterialartOld = m_Materialart;
            m_EinzugsgebietOld = m_Einzugsgebiet;
            m_BefestigteFlaecheOld = m_BefestigteFlaeche;
            m_UnbefestigteFlaecheOld = m_UnbefestigteFlaeche;
            m_TransporthaltungOld = m_Transporthaltung;
            m_InlinerOld = m_Inliner;
            m_WanddickeOld = m_Wanddicke;
            m_ProfiltypOld = m_Profiltyp;
            m_SonderprofilbezeichnungOld = m_Sonderprofilbezeichnung;
            m_Geometrie1Old = m_Geometrie1;
            m_Geometrie2Old = m_Geometrie2;
            m_Geometrie3Old = m_Geometrie3;
            m_Geometrie4Old = m_Geometrie4;
            m_SohlhoeheUntenOld = m_SohlhoeheUnten;
            m_SohlhoeheObenOld = m_SohlhoeheOben;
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
        /// Copies the last approved attributes in the corresponding member field.
        /// </summary>
        protected override void CopyFromOld()
        {
            // Restores through the public setters rather than the fields. Each value that differs
            // from the current one is therefore rounded again, validated where a rule exists, and
            // triggers SetModified and the notifications. Example: Maximum snapshotted at 2.0 and
            // later set to 3.0 is set back to 2.0 with a full Started/Changed/Finished sequence.
            // Because properties are restored one after another, a listener on an early property
            // sees later properties still holding their new values.
            Aenderungsmass = m_AenderungsmassOld;
            MaxRueckfluss = m_MaxRueckflussOld;
            Maximum = m_MaximumOld;
            MaxRueckflussWieDurchfluss = m_MaxRueckflussWieDurchflussOld;
            Laenge = m_LaengeOld;
            Rauigkeitsbeiwert = m_RauigkeitsbeiwertOld;
            Eintrittsverlust = m_EintrittsverlustOld;
            Austrittsverlust = m_AustrittsverlustOld;
            Wandreibungsverlust = m_WandreibungsverlustOld;
            Rueckschlagklappe = m_RueckschlagklappeOld;
            KonstanterZufluss = m_KonstanterZuflussOld;
            KonstanterZuflussTezg = m_KonstanterZuflussTezgOld;
            Anzahl = m_AnzahlOld;
            Rauigkeitsansatz = m_RauigkeitsansatzOld;
            GeschwindigkeitVollfuellung = m_GeschwindigkeitVollfuellungOld;
            DurchflussVollfuellung = m_DurchflussVollfuellungOld;
            Querschnitt = m_QuerschnittOld;
            Teileinzugsgebiet = m_TeileinzugsgebietOld;
            Strasse = m_StrasseOld;
            Gesamtflaeche = m_GesamtflaecheOld;
            Kanalart = m_KanalartOld;
            ZeitmusterZufluss = m_ZeitmusterZuflussOld;
            Abflussart = m_AbflussartOld;
            Individualkonzept = m_IndividualkonzeptOld;
            HydraulischerRadius = m_HydraulischerRadiusOld;
            RauhigkeitAnzeige = m_RauhigkeitAnzeigeOld;
            Materialart = m_MaterialartOld;
            Einzugsgebiet = m_EinzugsgebietOld;
            BefestigteFlaeche = m_BefestigteFlaecheOld;
            UnbefestigteFlaeche = m_UnbefestigteFlaecheOld;
            Transporthaltung = m_TransporthaltungOld;
            Inliner = m_InlinerOld;
            Wanddicke = m_WanddickeOld;
            Profiltyp = m_ProfiltypOld;
            Sonderprofilbezeichnung = m_SonderprofilbezeichnungOld;
            Geometrie1 = m_Geometrie1Old;
            Geometrie2 = m_Geometrie2Old;
            Geometrie3 = m_Geometrie3Old;
            Geometrie4 = m_Geometrie4Old;
            SohlhoeheUnten = m_SohlhoeheUntenOld;
            SohlhoeheOben = m_SohlhoeheObenOld;
            SchachtOben = m_SchachtObenOld;
            SchachtUnten = m_SchachtUntenOld;
            Ereignisbilanzierung = m_EreignisbilanzierungOld;
            EreignisGrenzwertEnde = m_EreignisGrenzwertEndeOld;
            EreignisGrenzwertAnfang = m_EreignisGrenzwertAnfangOld;
            EreignisTrenndauer = m_EreignisTrenndauerOld;
            Material = m_MaterialOld;
            EreignisIndividuell = m_EreignisIndividuellOld;
            Zusatztext1 = m_Zusatztext1Old;
            Zusatztext2 = m_Zusatztext2Old;
            Geometry = m_GeometryOld;
            Planungsstatus = m_PlanungsstatusOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }

        /// <summary>
        /// Executes a SQL command to store the attributes of this entity.
        /// </summary>
        /// <typeparam name="DBAttributeTyp">Attribute type to specify which attributes to store (stamm or result).</typeparam>
        /// <param name="command">SQL to execute.</param>
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // Chooses by the type argument alone: exactly ResultOutputAttribute selects the result
            // column set, and any other type, including a derived attribute type, falls through to
            // the model set.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
                ExecuteDbCommandResult(command);
            else
                ExecuteDbCommandStamm(command);
        }

        /// <summary>
        /// Validates the object.
        /// </summary>
        public override bool Validate()
        {
            // Base validation runs first. &= on bool does not short-circuit, so each rule below is
            // still evaluated after an earlier failure, and the result is true only if all pass.
            // Example: base true, Maximum rule false and the others true gives false.
            bool ret = base.Validate();
            ret &= ruleQReglerAenderungsmass.IsValid(this);
            ret &= ruleQReglerMaximum.IsValid(this);
            ret &= ruleQRegler.IsValid(this);
            return ret;
        }

        /// <summary>
        /// Validates the object only class consistency
        /// </summary>
        public override bool ValidateClass()
        {
            // Only the class-wide rule is added here; the two value bounds are checked by
            // Validate, not by this method.
            var ret = base.ValidateClass();
            ret &= ruleQRegler.IsValid(this);
            return ret;
        }
        /// <summary>
        /// Gets the generated data object
        /// </summary>
        /// <param name="itwhhec"></param>
        /// <returns></returns>
        public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
        {
            // Accepts only a QReglerHec or a subtype of it; anything else, including null, returns
            // false before any property is touched.
            var itwHec = itwhhec as QReglerHec;
            if (itwHec == null)
            {
                return false;
            }
            // Values go through the setters, so rounding, SetModified, notifications and the value
            // rules apply as for an edit. Only the listed properties are taken over;
            // Rauigkeitsbeiwert, KonstanterZufluss, Sollwert and several others keep their current
            // values.
            Aenderungsmass = itwHec.Aenderungsmass;
            MaxRueckfluss = itwHec.MaxRueckfluss;
            Maximum = itwHec.Maximum;
            MaxRueckflussWieDurchfluss = itwHec.MaxRueckflussWieDurchfluss;
            Laenge = itwHec.Laenge;
            Eintrittsverlust = itwHec.Eintrittsverlust;
            Austrittsverlust = itwHec.Austrittsverlust;
            Wandreibungsverlust = itwHec.Wandreibungsverlust;
            Rueckschlagklappe = itwHec.Rueckschlagklappe;
            Anzahl = itwHec.Anzahl;
            Rauigkeitsansatz = itwHec.Rauigkeitsansatz;
            Teileinzugsgebiet = itwHec.Teileinzugsgebiet;
            Strasse = itwHec.Strasse;
            Kanalart = itwHec.Kanalart;
            RauhigkeitAnzeige = itwHec.RauhigkeitAnzeige;
            Materialart = itwHec.Materialart;
            Einzugsgebiet = itwHec.Einzugsgebiet;
            Transporthaltung = itwHec.Transporthaltung;
            Inliner = itwHec.Inliner;
            Wanddicke = itwHec.Wanddicke;
            Profiltyp = itwHec.Profiltyp;
            Sonderprofilbezeichnung = itwHec.Sonderprofilbezeichnung;
            Geometrie1 = itwHec.Geometrie1;
            Geometrie2 = itwHec.Geometrie2;
            Geometrie3 = itwHec.Geometrie3;
            Geometrie4 = itwHec.Geometrie4;
            SohlhoeheUnten = itwHec.SohlhoeheUnten;
            SohlhoeheOben = itwHec.SohlhoeheOben;
            SchachtOben = itwHec.SchachtOben;
            SchachtUnten = itwHec.SchachtUnten;
            Material = itwHec.Material;
            Zusatztext1 = itwHec.Zusatztext1;
            Zusatztext2 = itwHec.Zusatztext2;
            Planungsstatus = itwHec.Planungsstatus;
            Name = itwHec.Name;
            // Id and LastModified are overwritten as well, so this object takes over the incoming
            // object's Id.
            Id = itwHec.Id;
            Kommentar = itwHec.Kommentar;
            LastModified = itwHec.LastModified;
            // Geometry comes over in one of the following ways; X and Y coordinates are copied
            // only if this object is a point geometry and the HEC object is one too.
            var itwPunctualGeometry = this as IPunctualGeometry;
            // The HEC object is checked for point coordinates only if this object itself is a
            // point geometry; otherwise itwhec stays null and the else branch runs.
            var itwhec = itwPunctualGeometry != null ? itwhhec as IPunctualGeometryHec : null;
            if (itwhec != null)
            {
                itwPunctualGeometry.XKoordinate = itwhec.XKoordinate;
                itwPunctualGeometry.YKoordinate = itwhec.YKoordinate;
            }
            else
            {
                // These assignments compile without a cast, so QReglerDO and QReglerHec implement
                // the line interfaces. itwHec is already known to be non-null here, and
                // HECConverterLineGeometry.Set copies the line geometry from the HEC object.
                ILineGeometry itwLineGeometry = this;
                ILineGeometryHec evdaniaChanel = itwHec;
                if (itwLineGeometry != null && evdaniaChanel != null)
                    HECConverterLineGeometry.Set(itwLineGeometry, evdaniaChanel);
                else
                {
                    var itwMultiPolygonGeometry = this as IMultiPolygonGeometry;
                    if (itwMultiPolygonGeometry != null)
                    {
                        var evdaniaMultiPolygon = itwHec as IMultiPolygonGeometryHec;
                        if (evdaniaMultiPolygon != null)
                            HECConverterMultiPolygonGeometry.Set(itwMultiPolygonGeometry,
                                evdaniaMultiPolygon, false);
                    }
                }
            }

            // Returns true once the cast has succeeded; the validation results of the individual
            // setters do not affect it.
            return (true);
        }
        /// <summary>
        /// Gets the generated data object
        /// </summary>
        /// <returns></returns>
        public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
        {
            // Builds a new QReglerHec on each call and fills the same property set that
            // SetFromDataObjectHecGenerated reads. Values already rounded here come back unchanged
            // on a round trip, and properties outside that set are not filled.
            var itwHec = new QReglerHec();
            itwHec.Aenderungsmass = Aenderungsmass;
            itwHec.MaxRueckfluss = MaxRueckfluss;
            itwHec.Maximum = Maximum;
            itwHec.MaxRueckflussWieDurchfluss = MaxRueckflussWieDurchfluss;
            itwHec.Laenge = Laenge;
            itwHec.Eintrittsverlust = Eintrittsverlust;
            itwHec.Austrittsverlust = Austrittsverlust;
            itwHec.Wandreibungsverlust = Wandreibungsverlust;
            itwHec.Rueckschlagklappe = Rueckschlagklappe;
            itwHec.Anzahl = Anzahl;
            itwHec.Rauigkeitsansatz = Rauigkeitsansatz;
            itwHec.Teileinzugsgebiet = Teileinzugsgebiet;
            itwHec.Strasse = Strasse;
            itwHec.Kanalart = Kanalart;
            itwHec.RauhigkeitAnzeige = RauhigkeitAnzeige;
            itwHec.Materialart = Materialart;
            itwHec.Einzugsgebiet = Einzugsgebiet;
            itwHec.Transporthaltung = Transporthaltung;
            itwHec.Inliner = Inliner;
            itwHec.Wanddicke = Wanddicke;
            itwHec.Profiltyp = Profiltyp;
            itwHec.Sonderprofilbezeichnung = Sonderprofilbezeichnung;
            itwHec.Geometrie1 = Geometrie1;
            itwHec.Geometrie2 = Geometrie2;
            itwHec.Geometrie3 = Geometrie3;
            itwHec.Geometrie4 = Geometrie4;
            itwHec.SohlhoeheUnten = SohlhoeheUnten;
            itwHec.SohlhoeheOben = SohlhoeheOben;
            itwHec.SchachtOben = SchachtOben;
            itwHec.SchachtUnten = SchachtUnten;
            itwHec.Material = Material;
            itwHec.Zusatztext1 = Zusatztext1;
            itwHec.Zusatztext2 = Zusatztext2;
            itwHec.Planungsstatus = Planungsstatus;
            itwHec.Name = Name;
            itwHec.Id = Id;
            itwHec.Kommentar = Kommentar;
            itwHec.LastModified = LastModified;
            // Geometry goes the opposite way: coordinates or line geometry are written onto the
            // new HEC object, with HECConverterLineGeometry.Get in place of Set.
            var itwPunctualGeometry = this as IPunctualGeometry;
            var itwhec = itwPunctualGeometry != null ? itwHec as IPunctualGeometryHec : null;
            if (itwhec != null)
            {
                itwhec.XKoordinate = itwPunctualGeometry.XKoordinate;
                itwhec.YKoordinate = itwPunctualGeometry.YKoordinate;
            }
            else
            {
                ILineGeometry itwLineGeometry = this;
                ILineGeometryHec evdaniaChanel = itwHec;
                if (itwLineGeometry != null && evdaniaChanel != null)
                    HECConverterLineGeometry.Get(itwLineGeometry, evdaniaChanel);
                else
                {
                    var itwMultiPolygonGeometry = this as IMultiPolygonGeometry;
                    if (itwMultiPolygonGeometry != null)
                    {
                        var evdaniaMultiPolygon = itwHec as IMultiPolygonGeometryHec;
                        if (evdaniaMultiPolygon != null)
                            HECConverterMultiPolygonGeometry.Get(itwMultiPolygonGeometry,
                                evdaniaMultiPolygon);
                    }
                }
            }

            // The caller gets the only reference; this instance keeps none.
            return (itwHec);
        }

        /// <summary>
        /// Gets the GIPSno for this data object
        /// </summary>
        /// <returns>GIPSno</returns>
        public static short GIPSNO = 9;
        /// <summary>
        /// Reads the public static field on each access, so assigning GIPSNO changes the value for
        /// every QReglerDO instance.
        /// </summary>
        public override short GipsNo => GIPSNO;

        /// <summary>
        /// Retrieves the prefix for the object name
        /// </summary>
        /// <returns>Returns the name prefix.</returns>
        public static string NewNamePrefix = @"QR";
        /// <summary>
        /// Returns the shared static prefix, "QR" unless it has been reassigned; it is the same for
        /// all instances.
        /// </summary>
        public override string GetNewNamePrefix()
        {
            return NewNamePrefix;
        }

        /// <summary>
        /// Gets the content for the specified keyword.
        /// </summary>
        /// <param name="content">Keyword of the property.</param>
        /// <returns>Content of the property ad string.</returns>
        public override string GetGipsProperty(string content)
        {
            // Stays empty when neither a keyword nor a property matches, so callers get "" rather
            // than null in that case.
            string rtnString = "";
            // Keywords are matched case-sensitively. The lowercase short forms below are handled
            // explicitly, and anything else is treated as a property name.
            switch (content)
            {
                case "name":
                    rtnString = this.Name;
                    break;
                case "kommentar":
                    rtnString = this.Kommentar;
                    break;
                case "zt1":
                    // The map variants of the two extra texts are returned here, not Zusatztext1
                    // and Zusatztext2 themselves.
                    rtnString = this.Zusatztext1forMap;
                    break;
                case "zt2":
                    rtnString = this.Zusatztext2forMap;
                    break;
                case "maxdurchfluss":
                    // Maximum is already rounded to four decimals by its setter. With 1.2346
                    // stored, this gives 1.235 and maxdurchf4 gives 1.2346, with separators taken
                    // from nfiNetzplan.
                    rtnString = this.Maximum.ToString("0.000", nfiNetzplan);
                    break;
                case "maxdurchf4":
                    rtnString = this.Maximum.ToString("0.0000", nfiNetzplan);
                    break;
                case "strasse":
                    rtnString = this.Strasse;
                    break;
                default:
                    // Reflection by exact public property name, so "Aenderungsmass" returns that
                    // value's ToString(), and a null value or an unknown name gives an empty
                    // string. Numbers here use the current culture's format, unlike the keyword
                    // cases above.
                    var propInfo = GetType().GetProperty(content);
                    if (propInfo != null)
                    {
                        rtnString = propInfo.GetValue(this, null)?.ToString() ?? "";
                    }
                    break;
            }
            return rtnString;
        }

    }
}
