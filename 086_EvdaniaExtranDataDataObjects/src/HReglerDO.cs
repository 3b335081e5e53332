/*
 * Holds the editable data of a controlled pipe section, based on RohrDO, and adds three values: a
 * nullable set point, a maximum rate of change and a maximum level that is checked against the
 * downstream shaft. Setters for the two non-nullable values mark the object modified, raise the
 * started, changed and finished notifications and rerun their validation rule. ExecuteDbCommand
 * picks one of two routines by its attribute type argument, one for the result database and one
 * for the model database; each fills named parameters from the current properties and runs the
 * command. Copy2Old takes a snapshot of the fields and CopyFromOld writes it back through the
 * setters. Two HEC methods copy the same property set into and out of a HReglerHec, including
 * geometry, and GetGipsProperty turns a key into label text for the map.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Evdania.Business.Framework;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Stammdatenobjekt Haltungsregler
    /// </summary>
    [Serializable, HEConnectAttribute(true)]
    [Description("")]
    [ResultOutput("HRegler", true), DBModel("HRegler", true)]
    public class HReglerDO : RohrDO, IHRegler
    {
        #region Attribute

        /// <summary>
        /// Nullable backing value for Sollwert, so null is a real state of its own. The Sollwert
        /// setter calls no SetModified and runs no validation rule, unlike the setters of
        /// Aenderungsmass and Maximum.
        /// </summary>
        protected double? m_Sollwert;

        [Description("")]
        [EvdaniaMetaData("HReglerDO_Sollwert", -1, true, false, false, false, false, -1, true)]
        public double? Sollwert
        {
            #region get/set
            get { return m_Sollwert; }
            set{
                bool changed = false;
                // Uses the lifted nullable comparison: null to null counts as equal, so nothing is
                // raised; null to 5.0, or 5.0 to null, counts as a change.
                if (value != m_Sollwert)
                { m_Sollwert = value; changed = true; }
                // Raised only after the field already holds the new value, so handlers of the
                // started event read the new value, not the old one.
                if (changed){ NotifyPropertyChangedStarted("Sollwert"); }
                // Uses the same flag as the started event, so either all three notifications are
                // raised or none are.
                if (changed) { NotifyPropertyChanged("Sollwert"); NotifyPropertyChangedFinished("Sollwert"); }
            }
            #endregion
        }

        /// <summary>
        /// change of the water level when controller is open  (in meter/second);  
        /// </summary>
        protected double m_Aenderungsmass;            
        /// <summary>
        /// Snapshot slot filled by Copy2Old and read back by CopyFromOld. Nothing else in this
        /// class writes it.
        /// </summary>
        protected double m_AenderungsmassOld;

        /// <summary>
        /// change of the water level when controller is opened  (in meter/second);  
        /// </summary>
        [ResultOutput("double"), DBModelAttribute("double")]
        [Description("Maxmimale Änderungsgeschwindigkeit für den Wasserstand (in m/s)")]
        [Unit("m_s", "m/s", "Meter pro Sekunde")]
        [EvdaniaMetaData("HReglerDO_Aenderungsmass", -1, false, true, false, false, false, -1, true)]
        public double Aenderungsmass
        {
            #region get/set
            get { return m_Aenderungsmass; }
            set{
                bool changed = false;
                // Plain double inequality. Because NaN != NaN is true, assigning NaN again while
                // NaN is already stored counts as a change each time and raises the events again.
                if (value != m_Aenderungsmass)
                { this.SetModified(); m_Aenderungsmass = value; changed = true; }
                if (changed){ NotifyPropertyChangedStarted("Aenderungsmass"); }
                // ----- Validieren: Aenderungsmass -----
                ruleHReglerAenderungsmass.IsValid(this);
                if (changed) { NotifyPropertyChanged("Aenderungsmass"); NotifyPropertyChangedFinished("Aenderungsmass"); }
            }
            #endregion
        }

        /// <summary>
        /// Validierungsregel 'ruleHReglerAenderungsmass'
        /// Aenderungsmass
        /// </summary>
        public static ValidationRule<HReglerDO> ruleHReglerAenderungsmass =
            new ValidationRule<HReglerDO>((HReglerDO entity) => ruleHReglerAenderungsmass.Validate<double>(entity, entity.Aenderungsmass),
            new CheckElement[] {
                new CheckDouble(){Lower=0, IncludeBoundaries=true, Typ=Evdania.Basestructures.Enums.ValidationType.Information, Category="Extran"}
            }, "ruleHReglerAenderungsmass".GetHashCode(), "Aenderungsmass");
        /// <summary>
        /// maximum water level   (in meter);  
        /// </summary>
        protected double m_Maximum;         
        /// <summary>
        /// Snapshot slot for m_Maximum. It follows the same Copy2Old/CopyFromOld cycle as
        /// m_AenderungsmassOld.
        /// </summary>
        protected double m_MaximumOld;

        /// <summary>
        /// maximum water level   (in meter);  
        /// </summary>
        [ResultOutput("double"), DBModelAttribute("double")]
        [Description("Maximaler Wasserstand (unten)")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("HReglerDO_Maximum", -1, false, true, false, false, false, -1, true)]
        public double Maximum
        {
            #region get/set
            get { return m_Maximum; }
            set{
                bool changed = false;
                // Same change test as Aenderungsmass. Only a different value marks the object
                // modified and raises events.
                if (value != m_Maximum)
                { this.SetModified(); m_Maximum = value; changed = true; }
                if (changed){ NotifyPropertyChangedStarted("Maximum"); }
                // ----- Validieren: Maximum -----
                ruleHReglerMaximum.IsValid(this);
                if (changed) { NotifyPropertyChanged("Maximum"); NotifyPropertyChangedFinished("Maximum"); }
            }
            #endregion
        }

        /// <summary>
        /// Validierungsregel 'ruleHReglerMaximum'
        /// Maximum
        /// </summary>
        public static ValidationRule<HReglerDO> ruleHReglerMaximum =
            new ValidationRule<HReglerDO>((HReglerDO entity) => ruleHReglerMaximum.Validate<double>(entity, entity.Maximum),
            new CheckElement[] {
                new CheckCondition<HReglerDO>(){Condition = (HReglerDO Me) => Me.CheckMaximum(), 
                        Message=GetResourceString("HReglerDO_Maximum_ConditionValidator1"),
                        Typ=Evdania.Basestructures.Enums.ValidationType.Information, Category="Extran"},
                new CheckCondition<HReglerDO>(){Condition = (HReglerDO Me) => Me.CheckMaximumSchacht(), 
                        Message=GetResourceString("HReglerDO_Maximum_ConditionValidator2"),
                        Typ=Evdania.Basestructures.Enums.ValidationType.Information, Category="Extran"}
            }, "ruleHReglerMaximum".GetHashCode(), "Maximum");
        #endregion Attribute

        /// <summary>
        /// Kanalspezifische ID des Gips-Layers
        /// </summary>
        public static short GIPSNO = 10;

        /// <summary>
        /// Prefixt für neue Stammdaten
        /// </summary>
        public static string NewNamePrefix = "HR";

        /// <summary>
        /// Returns 0 for every instance, so the value does not depend on the object's state.
        /// </summary>
        public override int GetHelpId() { return 0; }
        #region Methoden zum Datenbankinteraktion

        #region Result DB
        /// <summary>
        /// HRegler-spezifischen Resultat-Attribute im Datenbankkommando anpassen
        /// </summary>
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
            // Fills the result-table command. Every name used below must already exist in
            // command.Parameters. Compared with ExecuteDbCommandStamm, this set leaves out the
            // loss, material, liner, wall thickness, hydraulic radius and color values. It adds
            // HatFlaeche, the dry-weather speed, flow and water levels, HasGegengefaelle and
            // Regenschreiberzuordnung.
            command.Parameters["@Aenderungsmass"].Value = this.Aenderungsmass;
            command.Parameters["@Maximum"].Value = this.Maximum;
            command.Parameters["@Laenge"].Value = this.Laenge;
            command.Parameters["@Rauigkeitsbeiwert"].Value = this.Rauigkeitsbeiwert;
            command.Parameters["@Rueckschlagklappe"].Value = this.Rueckschlagklappe;
            command.Parameters["@KonstanterZufluss"].Value = this.KonstanterZufluss;
            command.Parameters["@KonstanterZuflussTezg"].Value = this.KonstanterZuflussTezg;
            command.Parameters["@Anzahl"].Value = this.Anzahl;
            command.Parameters["@HatFlaeche"].Value = this.HatFlaeche;
            command.Parameters["@Rauigkeitsansatz"].Value = this.Rauigkeitsansatz;
            command.Parameters["@GeschwindigkeitVollfuellung"].Value = this.GeschwindigkeitVollfuellung;
            command.Parameters["@DurchflussVollfuellung"].Value = this.DurchflussVollfuellung;
            command.Parameters["@Querschnitt"].Value = this.Querschnitt;
            command.Parameters["@Teileinzugsgebiet"].Value = this.Teileinzugsgebiet;
            // Reference properties are written twice: the name in its own parameter and the
            // referenced object's Id in the matching Ref parameter. When no object is attached,
            // DBNull.Value goes in, so the column stores SQL NULL rather than a default Id.
            if (this.TeileinzugsgebietRef != null)
            { command.Parameters["@TeileinzugsgebietRef"].Value = this.TeileinzugsgebietRef.Id; }
            else { command.Parameters["@TeileinzugsgebietRef"].Value = DBNull.Value; }
            command.Parameters["@Gefaelle"].Value = this.Gefaelle;
            command.Parameters["@GeschwindigkeitTrocken"].Value = this.GeschwindigkeitTrocken;
            command.Parameters["@Strasse"].Value = this.Strasse;
            // Same pattern as the catchment reference: Id of the attached street, or DBNull when
            // none is set.
            if (this.StrasseRef != null)
            { command.Parameters["@StrasseRef"].Value = this.StrasseRef.Id; }
            else { command.Parameters["@StrasseRef"].Value = DBNull.Value; }
            command.Parameters["@Gesamtflaeche"].Value = this.Gesamtflaeche;
            command.Parameters["@Kanalart"].Value = this.Kanalart;
            command.Parameters["@BerechneteLaenge"].Value = this.BerechneteLaenge;
            command.Parameters["@ZeitmusterZufluss"].Value = this.ZeitmusterZufluss;
            // Same Id-or-DBNull pattern for the time-pattern reference.
            if (this.ZeitmusterZuflussRef != null)
            { command.Parameters["@ZeitmusterZuflussRef"].Value = this.ZeitmusterZuflussRef.Id; }
            else { command.Parameters["@ZeitmusterZuflussRef"].Value = DBNull.Value; }
            command.Parameters["@Abflussart"].Value = this.Abflussart;
            command.Parameters["@RauhigkeitAnzeige"].Value = this.RauhigkeitAnzeige;
            command.Parameters["@Einzugsgebiet"].Value = this.Einzugsgebiet;
            command.Parameters["@BefestigteFlaeche"].Value = this.BefestigteFlaeche;
            command.Parameters["@UnbefestigteFlaeche"].Value = this.UnbefestigteFlaeche;
            command.Parameters["@Transporthaltung"].Value = this.Transporthaltung;
            command.Parameters["@HasGegengefaelle"].Value = this.HasGegengefaelle;
            command.Parameters["@Regenschreiberzuordnung"].Value = this.Regenschreiberzuordnung;
            command.Parameters["@WasserstandUntenTrocken"].Value = this.WasserstandUntenTrocken;
            command.Parameters["@WasserstandObenTrocken"].Value = this.WasserstandObenTrocken;
            command.Parameters["@Profiltyp"].Value = this.Profiltyp;
            command.Parameters["@Sonderprofilbezeichnung"].Value = this.Sonderprofilbezeichnung;
            // Same Id-or-DBNull pattern for the special-profile reference.
            if (this.SonderprofilbezeichnungRef != null)
            { command.Parameters["@SonderprofilbezeichnungRef"].Value = this.SonderprofilbezeichnungRef.Id; }
            else { command.Parameters["@SonderprofilbezeichnungRef"].Value = DBNull.Value; }
            command.Parameters["@Geometrie1"].Value = this.Geometrie1;
            command.Parameters["@Geometrie2"].Value = this.Geometrie2;
            command.Parameters["@Geometrie3"].Value = this.Geometrie3;
            command.Parameters["@Geometrie4"].Value = this.Geometrie4;
            command.Parameters["@SohlhoeheUnten"].Value = this.SohlhoeheUnten;
            command.Parameters["@SohlhoeheOben"].Value = this.SohlhoeheOben;
            command.Parameters["@SchachtOben"].Value = this.SchachtOben;
            // Upstream shaft: its Id when attached, otherwise DBNull. The plain SchachtOben value
            // on the line before is written in either case.
            if (this.SchachtObenRef != null)
            { command.Parameters["@SchachtObenRef"].Value = this.SchachtObenRef.Id; }
            else { command.Parameters["@SchachtObenRef"].Value = DBNull.Value; }
            command.Parameters["@SchachtUnten"].Value = this.SchachtUnten;
            // Downstream shaft: the same Id-or-DBNull handling as the upstream shaft.
            if (this.SchachtUntenRef != null)
            { command.Parameters["@SchachtUntenRef"].Value = this.SchachtUntenRef.Id; }
            else { command.Parameters["@SchachtUntenRef"].Value = DBNull.Value; }
            command.Parameters["@DurchflussTrocken"].Value = this.DurchflussTrocken;
            command.Parameters["@Ereignisbilanzierung"].Value = this.Ereignisbilanzierung;
            command.Parameters["@EreignisGrenzwertEnde"].Value = this.EreignisGrenzwertEnde;
            command.Parameters["@EreignisGrenzwertAnfang"].Value = this.EreignisGrenzwertAnfang;
            command.Parameters["@EreignisTrenndauer"].Value = this.EreignisTrenndauer;
            command.Parameters["@EreignisIndividuell"].Value = this.EreignisIndividuell;
            command.Parameters["@Zusatztext1"].Value = this.Zusatztext1;
            command.Parameters["@Zusatztext2"].Value = this.Zusatztext2;
            // The geometry object cannot go into a parameter directly. It passes through
            // BLOBConverter.ToBLOB, and the parameter gets the returned value.
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(this.Geometry);
            command.Parameters["@Planungsstatus"].Value = this.Planungsstatus;
            command.Parameters["@Name"].Value = this.Name;
            command.Parameters["@Id"].Value = this.Id;
            command.Parameters["@Kommentar"].Value = this.Kommentar;
            // The timestamp goes through EvdaniaDateTimeConverter.ToDbObject. The converter
            // receives the command as well as the value, not the raw DateTime alone.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);
            // Only commands that declare @Original_Id, typically update or delete statements, get
            // this value. It receives the current Id, so the row is matched by the Id the object
            // holds now. An insert command without the parameter skips this step.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = this.Id;
            }

            // Runs synchronously. The affected-row count is not checked, so a command that matches
            // no row finishes without any signal here.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Obergeordnete Datentabelle in der Datenbank
        /// </summary>
        protected override string ResultTable { get { return "HRegler"; } }

        /// <summary>
        /// Bestimmt, ob das Objekt in die Resultat-Datenbank geschrieben werden soll
        /// </summary>
        protected override bool ResultOutput { get { return true; } }
        #endregion Result DB

        #region Model DB
        /// <summary>
        /// HRegler-spezifischen Modell-Attribute im Datenbankkommando anpassen
        /// </summary>
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
            // Fills the model-table command. The order of assignments does not matter, because
            // each parameter is addressed by name. The same precondition applies: each named
            // parameter must exist in the command.
            command.Parameters["@Aenderungsmass"].Value = this.Aenderungsmass;
            command.Parameters["@Maximum"].Value = this.Maximum;
            command.Parameters["@Laenge"].Value = this.Laenge;
            command.Parameters["@Rauigkeitsbeiwert"].Value = this.Rauigkeitsbeiwert;
            // Loss values and later material, liner, wall thickness, hydraulic radius,
            // Individualkonzept and color are written only to the model table, not in the result
            // routine.
            command.Parameters["@Eintrittsverlust"].Value = this.Eintrittsverlust;
            command.Parameters["@Austrittsverlust"].Value = this.Austrittsverlust;
            command.Parameters["@Wandreibungsverlust"].Value = this.Wandreibungsverlust;
            command.Parameters["@Rueckschlagklappe"].Value = this.Rueckschlagklappe;
            command.Parameters["@KonstanterZufluss"].Value = this.KonstanterZufluss;
            command.Parameters["@KonstanterZuflussTezg"].Value = this.KonstanterZuflussTezg;
            command.Parameters["@Anzahl"].Value = this.Anzahl;
            command.Parameters["@Rauigkeitsansatz"].Value = this.Rauigkeitsansatz;
            command.Parameters["@GeschwindigkeitVollfuellung"].Value = this.GeschwindigkeitVollfuellung;
            command.Parameters["@DurchflussVollfuellung"].Value = this.DurchflussVollfuellung;
            command.Parameters["@Querschnitt"].Value = this.Querschnitt;
            command.Parameters["@Teileinzugsgebiet"].Value = this.Teileinzugsgebiet;
            // Catchment reference: the same Id-or-DBNull rule as in the result routine.
            if (this.TeileinzugsgebietRef != null)
            { command.Parameters["@TeileinzugsgebietRef"].Value = this.TeileinzugsgebietRef.Id; }
            else { command.Parameters["@TeileinzugsgebietRef"].Value = DBNull.Value; }
            command.Parameters["@Gefaelle"].Value = this.Gefaelle;
            command.Parameters["@Strasse"].Value = this.Strasse;
            if (this.StrasseRef != null)
            { command.Parameters["@StrasseRef"].Value = this.StrasseRef.Id; }
            else { command.Parameters["@StrasseRef"].Value = DBNull.Value; }
            command.Parameters["@Gesamtflaeche"].Value = this.Gesamtflaeche;
            command.Parameters["@Kanalart"].Value = this.Kanalart;
            command.Parameters["@BerechneteLaenge"].Value = this.BerechneteLaenge;
            command.Parameters["@ZeitmusterZufluss"].Value = this.ZeitmusterZufluss;
            if (this.ZeitmusterZuflussRef != null)
            { command.Parameters["@ZeitmusterZuflussRef"].Value = this.ZeitmusterZuflussRef.Id; }
            else { command.Parameters["@ZeitmusterZuflussRef"].Value = DBNull.Value; }
            command.Parameters["@Abflussart"].Value = this.Abflussart;
            command.Parameters["@Individualkonzept"].Value = this.Individualkonzept;
            command.Parameters["@HydraulischerRadius"].Value = this.HydraulischerRadius;
            command.Parameters["@RauhigkeitAnzeige"].Value = this.RauhigkeitAnzeige;
            command.Parameters["@Materialart"].Value = this.Materialart;
            command.Parameters["@Einzugsgebiet"].Value = this.Einzugsgebiet;
            command.Parameters["@BefestigteFlaeche"].Value = this.BefestigteFlaeche;
            command.Parameters["@UnbefestigteFlaeche"].Value = this.UnbefestigteFlaeche;
            command.Parameters["@Transporthaltung"].Value = this.Transporthaltung;
            command.Parameters["@Inliner"].Value = this.Inliner;
            command.Parameters["@Wanddicke"].Value = this.Wanddicke;
            command.Parameters["@Profiltyp"].Value = this.Profiltyp;
            command.Parameters["@Sonderprofilbezeichnung"].Value = this.Sonderprofilbezeichnung;
            if (this.SonderprofilbezeichnungRef != null)
            { command.Parameters["@SonderprofilbezeichnungRef"].Value = this.SonderprofilbezeichnungRef.Id; }
            else { command.Parameters["@SonderprofilbezeichnungRef"].Value = DBNull.Value; }
            command.Parameters["@Geometrie1"].Value = this.Geometrie1;
            command.Parameters["@Geometrie2"].Value = this.Geometrie2;
            command.Parameters["@Geometrie3"].Value = this.Geometrie3;
            command.Parameters["@Geometrie4"].Value = this.Geometrie4;
            command.Parameters["@SohlhoeheUnten"].Value = this.SohlhoeheUnten;
            command.Parameters["@SohlhoeheOben"].Value = this.SohlhoeheOben;
            command.Parameters["@SchachtOben"].Value = this.SchachtOben;
            // Upstream and downstream shaft references get the same Id-or-DBNull treatment here as
            // in the result routine.
            if (this.SchachtObenRef != null)
            { command.Parameters["@SchachtObenRef"].Value = this.SchachtObenRef.Id; }
            else { command.Parameters["@SchachtObenRef"].Value = DBNull.Value; }
            command.Parameters["@SchachtUnten"].Value = this.SchachtUnten;
            if (this.SchachtUntenRef != null)
            { command.Parameters["@SchachtUntenRef"].Value = this.SchachtUntenRef.Id; }
            else { command.Parameters["@SchachtUntenRef"].Value = DBNull.Value; }
            command.Parameters["@Ereignisbilanzierung"].Value = this.Ereignisbilanzierung;
            command.Parameters["@EreignisGrenzwertEnde"].Value = this.EreignisGrenzwertEnde;
            command.Parameters["@EreignisGrenzwertAnfang"].Value = this.EreignisGrenzwertAnfang;
            command.Parameters["@EreignisTrenndauer"].Value = this.EreignisTrenndauer;
            command.Parameters["@Material"].Value = this.Material;
            command.Parameters["@EreignisIndividuell"].Value = this.EreignisIndividuell;
            command.Parameters["@Zusatztext1"].Value = this.Zusatztext1;
            command.Parameters["@Zusatztext2"].Value = this.Zusatztext2;
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(this.Geometry);
            command.Parameters["@Planungsstatus"].Value = this.Planungsstatus;
            // The three color values appear only in the model routine.
            command.Parameters["@Color"].Value = this.Color;
            command.Parameters["@ColorIndex"].Value = this.ColorIndex;
            command.Parameters["@ColorLayerName"].Value = this.ColorLayerName;
            command.Parameters["@Name"].Value = this.Name;
            command.Parameters["@Id"].Value = this.Id;
            command.Parameters["@Kommentar"].Value = this.Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);
            // As in the result routine, the parameter is optional and takes the current Id when
            // present.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = this.Id;
            }

            // Executes with no check of the affected row count.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Bestimmt, ob das Objekt in die Modell-Datenbank geschrieben werden soll
        /// </summary>
        protected override bool ModelOutput { get { return true; } }
        #endregion Model DB
        #endregion Methoden zum Datenbankinteraktion

        /// <summary>
        /// Assigns backing fields directly, so no notifications, SetModified calls or validation
        /// happen while the snapshot is taken. Most slots, such as m_LaengeOld, are inherited
        /// protected fields. Id, LastModified and Sollwert are not part of the snapshot.
        /// </summary>
        protected override void Copy2Old()
        {
            m_AenderungsmassOld = m_Aenderungsmass;
            m_MaximumOld = m_Maximum;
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
        /// Restores through the public setters rather than the fields. Every value that differs
        /// from the current one raises its notifications; Aenderungsmass and Maximum also mark the
        /// object modified and rerun validation. Maximum is restored before SchachtUnten, so its
        /// validation at that point sees whatever downstream shaft reference is current, not the
        /// restored one.
        /// </summary>
        protected override void CopyFromOld()
        {
            // Restoring the old value still counts as a change when it differs. For example,
            // current 0.2 with snapshot 0.1 raises events and calls SetModified.
            Aenderungsmass = m_AenderungsmassOld;
            Maximum = m_MaximumOld;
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

        #region Accept

        /// <summary>
        /// Entry point for persistence. Whoever calls it must supply a command whose parameter
        /// names match the chosen routine.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // Exact type comparison: only ResultOutputAttribute selects the result routine. Any
            // other type argument, including DBModelAttribute or a subclass of
            // ResultOutputAttribute, falls through to the model routine.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
                ExecuteDbCommandResult(command);
            else
                ExecuteDbCommandStamm(command);
        }
        #endregion

        /// <summary>
        /// Prüft, ob alle Validierungsregeln für die Attribute 
        /// dieses Objekts erfüllt werden.
        /// </summary>
        public override bool Validate()
        {
            // The non-short-circuit &= runs every rule even after one has failed. For example,
            // base false, Aenderungsmass true and Maximum true give false, and both local rules
            // have still been evaluated.
            bool valid = base.Validate();
            valid &= ruleHReglerAenderungsmass.IsValid(this);
            valid &= ruleHReglerMaximum.IsValid(this);
            return valid;
        }

        #region EvdaniaObjekt Methoden

        #region HEC-Datenverbindung
        public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
        {
            // A null argument or any type other than HReglerHec returns false before anything is
            // assigned, so the object is left untouched.
            var hechsreg = itwhhec as HReglerHec;
            if (hechsreg == null)
                return false;
            // Values go through the setters in this order, so Maximum is validated before
            // SchachtUnten is taken from the source. Properties not listed, such as
            // KonstanterZufluss, Querschnitt, Color or Sollwert, keep their current values.
            Aenderungsmass = hechsreg.Aenderungsmass;
            Maximum = hechsreg.Maximum;
            Laenge = hechsreg.Laenge;
            Eintrittsverlust = hechsreg.Eintrittsverlust;
            Austrittsverlust = hechsreg.Austrittsverlust;
            Wandreibungsverlust = hechsreg.Wandreibungsverlust;
            Rueckschlagklappe = hechsreg.Rueckschlagklappe;
            Anzahl = hechsreg.Anzahl;
            Rauigkeitsansatz = hechsreg.Rauigkeitsansatz;
            Teileinzugsgebiet = hechsreg.Teileinzugsgebiet;
            Strasse = hechsreg.Strasse;
            Kanalart = hechsreg.Kanalart;
            RauhigkeitAnzeige = hechsreg.RauhigkeitAnzeige;
            Materialart = hechsreg.Materialart;
            Einzugsgebiet = hechsreg.Einzugsgebiet;
            Transporthaltung = hechsreg.Transporthaltung;
            Inliner = hechsreg.Inliner;
            Wanddicke = hechsreg.Wanddicke;
            Profiltyp = hechsreg.Profiltyp;
            Sonderprofilbezeichnung = hechsreg.Sonderprofilbezeichnung;
            Geometrie1 = hechsreg.Geometrie1;
            Geometrie2 = hechsreg.Geometrie2;
            Geometrie3 = hechsreg.Geometrie3;
            Geometrie4 = hechsreg.Geometrie4;
            SohlhoeheUnten = hechsreg.SohlhoeheUnten;
            SohlhoeheOben = hechsreg.SohlhoeheOben;
            SchachtOben = hechsreg.SchachtOben;
            SchachtUnten = hechsreg.SchachtUnten;
            Material = hechsreg.Material;
            Zusatztext1 = hechsreg.Zusatztext1;
            Zusatztext2 = hechsreg.Zusatztext2;
            Planungsstatus = hechsreg.Planungsstatus;
            Name = hechsreg.Name;
            // Id and LastModified are taken from the source as well, so afterwards the object
            // carries the source's identity and timestamp.
            Id = hechsreg.Id;
            Kommentar = hechsreg.Kommentar;
            LastModified = hechsreg.LastModified;
            // An else-if chain, so at most one geometry branch runs, chosen by which interfaces
            // both sides implement. A point copies its X and Y coordinates. Line and multipolygon
            // geometry are passed to the HEC converters.
            if (this is IPunctualGeometry && itwhhec is IPunctualGeometryHec)
            {
                (this as IPunctualGeometry).XKoordinate = (itwhhec as IPunctualGeometryHec).XKoordinate;
                (this as IPunctualGeometry).YKoordinate = (itwhhec as IPunctualGeometryHec).YKoordinate;
            }
            else if (this is ILineGeometry && hechsreg is ILineGeometryHec)
            {
                // hechsreg and itwhhec are the same object here, so testing hechsreg for
                // ILineGeometryHec has the same result as testing itwhhec.
                HECConverterLineGeometry.Set(this, hechsreg);
            }
            else if (this is IMultiPolygonGeometry && itwhhec is IMultiPolygonGeometryHec)
            {
                HECConverterMultiPolygonGeometry.Set(this as IMultiPolygonGeometry, itwhhec as IMultiPolygonGeometryHec);
            }
            // Returns true once the type matched, even when no geometry branch applied and
            // geometry was not copied.
            return true;
        }

        public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
        {
            // Builds a new HReglerHec each call and copies the same property set that
            // SetFromDataObjectHecGenerated reads back. A round trip therefore keeps those values
            // and leaves the others on the target unchanged.
            var hechsreg = new HReglerHec();
            hechsreg.Aenderungsmass = Aenderungsmass;
            hechsreg.Maximum = Maximum;
            hechsreg.Laenge = Laenge;
            hechsreg.Eintrittsverlust = Eintrittsverlust;
            hechsreg.Austrittsverlust = Austrittsverlust;
            hechsreg.Wandreibungsverlust = Wandreibungsverlust;
            hechsreg.Rueckschlagklappe = Rueckschlagklappe;
            hechsreg.Anzahl = Anzahl;
            hechsreg.Rauigkeitsansatz = Rauigkeitsansatz;
            hechsreg.Teileinzugsgebiet = Teileinzugsgebiet;
            hechsreg.Strasse = Strasse;
            hechsreg.Kanalart = Kanalart;
            hechsreg.RauhigkeitAnzeige = RauhigkeitAnzeige;
            hechsreg.Materialart = Materialart;
            hechsreg.Einzugsgebiet = Einzugsgebiet;
            hechsreg.Transporthaltung = Transporthaltung;
            hechsreg.Inliner = Inliner;
            hechsreg.Wanddicke = Wanddicke;
            hechsreg.Profiltyp = Profiltyp;
            hechsreg.Sonderprofilbezeichnung = Sonderprofilbezeichnung;
            hechsreg.Geometrie1 = Geometrie1;
            hechsreg.Geometrie2 = Geometrie2;
            hechsreg.Geometrie3 = Geometrie3;
            hechsreg.Geometrie4 = Geometrie4;
            hechsreg.SohlhoeheUnten = SohlhoeheUnten;
            hechsreg.SohlhoeheOben = SohlhoeheOben;
            hechsreg.SchachtOben = SchachtOben;
            hechsreg.SchachtUnten = SchachtUnten;
            hechsreg.Material = Material;
            hechsreg.Zusatztext1 = Zusatztext1;
            hechsreg.Zusatztext2 = Zusatztext2;
            hechsreg.Planungsstatus = Planungsstatus;
            hechsreg.Name = Name;
            hechsreg.Id = Id;
            hechsreg.Kommentar = Kommentar;
            hechsreg.LastModified = LastModified;
            // The geometry branch is chosen by checking the new HReglerHec and this object.
            // Because the target is always HReglerHec, only what this object implements can vary.
            if (this is IPunctualGeometry && hechsreg is IPunctualGeometryHec)
            {
                (hechsreg as IPunctualGeometryHec).XKoordinate = (this as IPunctualGeometry).XKoordinate;
                (hechsreg as IPunctualGeometryHec).YKoordinate = (this as IPunctualGeometry).YKoordinate;
            }
            else if (this is ILineGeometry && hechsreg is ILineGeometryHec)
            {
                // The line converter fills the HEC object's geometry from this object, the reverse
                // of the Set call used when reading.
                HECConverterLineGeometry.Get(this, hechsreg);
            }
            else if (this is IMultiPolygonGeometry && hechsreg is IMultiPolygonGeometryHec)
            {
                HECConverterMultiPolygonGeometry.Get(this as IMultiPolygonGeometry, hechsreg as IMultiPolygonGeometryHec);
            }
            // Returned as the base type EvdaniaObjektDOHec. Callers need a cast to reach the
            // HReglerHec-specific members.
            return hechsreg;
        }
        #endregion

        /// <summary>
        /// Reads the static GIPSNO on each call, so assigning a new value to GIPSNO changes the
        /// result for every instance at once.
        /// </summary>
        public override short GipsNo { get { return GIPSNO; } }

        /// <summary>
        /// Dient der Validierung von Maximum
        /// </summary>
        private bool CheckMaximum()
        {
            // Applies only when a downstream reference exists and it is not a SchachtDO; otherwise
            // it passes. The limit is Gelaendehoehe minus Sohlhoehe. For example, 102.5 - 100.0 =
            // 2.5, so Maximum 3.0 fails and exactly 2.5 passes, since the test is strictly
            // greater.
            if (this.SchachtUntenRef == null) return true;
            if (this.SchachtUntenRef is SchachtDO) return true;
            var maxschacht = this.SchachtUntenRef.Gelaendehoehe - this.SchachtUntenRef.Sohlhoehe;
            if (this.Maximum > maxschacht)
                return false;
            return true;

        }

        /// <summary>
        /// Dient der Validierung von Maximum
        /// </summary>
        private bool CheckMaximumSchacht()
        {
            // The counterpart for SchachtDO references: no reference, or one of another type,
            // passes. The limit uses Deckelhoehe instead of Gelaendehoehe. For example,
            // Deckelhoehe 101.8 and Sohlhoehe 100.0 give 1.8, so Maximum 2.0 fails and 1.8 passes.
            if (this.SchachtUntenRef == null) return true;
            if (!(this.SchachtUntenRef is SchachtDO)) return true;
            var maxschacht = (this.SchachtUntenRef as SchachtDO).Deckelhoehe - this.SchachtUntenRef.Sohlhoehe;
            if (this.Maximum > maxschacht)
                return false;
            return true;

        }

        /// <summary>
        /// Unknown keys are treated as a property name through reflection. A property that does not
        /// exist or whose value is null yields an empty string.
        /// </summary>
        public override string GetGipsProperty(string content)
        {
            // The switch compares strings exactly, so only the lowercase keys hit the named cases.
            // "Name" falls to the default branch, where reflection looks up the property Name.
            string value = "";
            switch (content)
            {
                case "name":
                    // The named cases return the property as it is, so a null Name, Kommentar or
                    // Strasse comes back as null. Only the default branch maps null to an empty
                    // string.
                    value = Name;
                    break;
                case "kommentar":
                    value = Kommentar;
                    break;
                case "zt1":
                    value = Zusatztext1forMap;
                    break;
                case "zt2":
                    value = Zusatztext2forMap;
                    break;
                case "maxwasserstand":
                    // Formatted with two decimals using nfiNetzplan, so the decimal separator
                    // comes from that format provider; 2.5 becomes "2.50".
                    value = Maximum.ToString("0.00", nfiNetzplan);
                    break;
                case "strasse":
                    value = Strasse;
                    break;
                default:
                    // Type.GetProperty is case-sensitive and searches public members. A null key
                    // reaches this branch and makes GetProperty throw ArgumentNullException. A
                    // name declared more than once in the hierarchy, for example through hiding,
                    // makes it throw AmbiguousMatchException.
                    PropertyInfo pi = this.GetType().GetProperty(content);
                    if (pi != null)
                    {
                        // Passes no index arguments, so the lookup only suits properties without
                        // parameters. A null value becomes "" through the null-conditional and
                        // coalescing operators.
                        value = pi.GetValue(this, null)?.ToString() ?? "";
                    }
                    break;
            }
            return value;
        }

        /// <summary>
        /// Returns the static NewNamePrefix on each call, so changing that field affects all
        /// instances.
        /// </summary>
        public override string GetNewNamePrefix() { return NewNamePrefix; }

        #endregion

        /// <summary>
        /// Adds nothing beyond the RohrDO constructor. The three fields declared here start at
        /// their language defaults: null for m_Sollwert and 0 for m_Aenderungsmass and m_Maximum.
        /// </summary>
        public HReglerDO() : base() { ;}
    }
}
