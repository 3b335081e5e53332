/*
 * Models a manhole node: its own values (lid height, overflow and surface areas, channel kind,
 * pressure-tight lid, diameter) plus a lazily created long-term extension, with every setter
 * keeping the modified flag and change notifications in step. ExecuteDbCommand writes either the
 * model or the result table depending on its type argument, the Hec methods map to and from
 * SchachtHec, and FillExtensionsFromDB loads the extension row. Static rules validate the areas,
 * lid versus invert, connected pipe inverts and 2D coupling, and CheckTiefliegendeSchachtsohle
 * leaves the lowest invert in a field that ValidationFailed reads afterwards. GetGON measures the
 * angle between two connected edges and moves the measuring points onto the manhole rim when a
 * diameter is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects.Properties;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.Extran.Simulation.Netzobjekte;
using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Serializable data object for one manhole. The attributes tie it to the table named Schacht
    /// for both model storage and result output, and the ResultOutput, ModelOutput and ResultTable
    /// overrides below repeat that at run time.
    /// </summary>
    [Serializable]
    [HEConnectAttribute(true)]
    [DBModelAttribute("Schacht", true)]
    [ResultOutputAttribute("Schacht", true)]
    [System.ComponentModel.Description("")]
    public class SchachtDO : KnotenMitAussengebietDO, ISchacht, ISchachtelement, ISchachtLangzeitExt, Evdania.Business.Framework.IExtendedObject
    {
        /// <summary>
        /// Long-term extension of this manhole. It can be null, the shared
        /// SchachtLangzeitExt.StandardObjekt put in place by a getter, or an instance owned by this
        /// manhole. The SchachtLangzeitExt_ setters replace the first two with a new instance
        /// before they write, so writes through this class never change the shared default.
        /// </summary>
        protected SchachtLangzeitExt m_SchachtLangzeitExt;

        /// <summary>
        /// Lid height in metres above datum, kept to three decimals. The backing field starts at
        /// double.MaxValue. Deckelhoehe0 reports that value as null and ruleSchachtDeckelhoehe_1
        /// rejects it, so a manhole that never got a lid height fails validation.
        /// </summary>
        [DescriptionAttribute("Deckelhöhe")]
        [DBModelAttribute("double")]
        [ResultOutputAttribute("double")]
        [UnitAttribute("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("SchachtDO_Deckelhoehe", 3, false, false, false, false, false, -1, true)]
        public double Deckelhoehe
        {
            get
            {
                return m_Deckelhoehe;
            }
            set
            {
                bool bChanged = false;
                // Rounding happens before the comparison, so values that agree to three decimals
                // count as unchanged. With 12.345 stored, assigning 12.3454 does nothing, while
                // 12.3456 is stored as 12.346 and raises the notifications.
                value = Math.Round(value, 3);
                if (value != m_Deckelhoehe)
                {

                    // SetModified is called before the new value is stored. The notification
                    // sequence below runs only when the rounded value differs, so assigning the
                    // current value leaves the object unmodified and silent.
                    SetModified();

                    m_Deckelhoehe = Math.Round(value, 3);
                    bChanged = true;
                }

                if (bChanged) // bei Veränderung muss auch OldValue gesetzt werden
                {
                    NotifyPropertyChangedStarted("Deckelhoehe");
                }

                if (bChanged)
                {
                    NotifyPropertyChanged("Deckelhoehe");
                    NotifyPropertyChangedFinished("Deckelhoehe");
                }
            }
        }

        /// <summary>
        /// Area in square metres that takes up water rising above the lid; null means no value.
        /// ruleSchachtUeberstauflaeche treats a value below zero as an error and accepts zero
        /// itself.
        /// </summary>
        [DescriptionAttribute("Überstaufläche (Fläche, die für überstauendes Wasser zur Verfügung steht)")]
        [DBModelAttribute("double")]
        [ResultOutputAttribute("double")]
        [UnitAttribute("qm", "qm", "Quadratmeter")]
        [EvdaniaMetaData("SchachtDO_Ueberstauflaeche", -1, true, true, false, false, false, -1, true)]
        public double? Ueberstauflaeche
        {
            get
            {
                return m_Ueberstauflaeche;
            }
            set
            {
                bool bChanged = false;
                // Nullable comparison: null against 0.0 counts as a change, and two nulls count as
                // equal.
                if (value != m_Ueberstauflaeche)
                {

                    SetModified();

                    m_Ueberstauflaeche = value;
                    bChanged = true;
                }

                if (bChanged) // bei Veränderung muss auch OldValue gesetzt werden
                {
                    NotifyPropertyChangedStarted("Ueberstauflaeche");
                }
                // The rule runs on every assignment, whether or not the value changed, and between
                // the started and the changed notification. Its boolean result is not used here.
                ruleSchachtUeberstauflaeche.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Ueberstauflaeche");
                    NotifyPropertyChangedFinished("Ueberstauflaeche");
                }
            }
        }

        /// <summary>
        /// Channel kind of the manhole. InternalPropertyChanged reacts to the property name
        /// Kanalart by calling SetGipsConfiguration under the conditions listed there.
        /// </summary>
        [DescriptionAttribute("")]
        [DBModelAttribute("EKanalart")]
        [ResultOutputAttribute("EKanalart")]
        [EvdaniaMetaData("SchachtDO_Kanalart", -1, false, true, false, false, false, -1, true)]
        public EKanalart Kanalart
        {
            get
            {
                return m_Kanalart;
            }
            set
            {
                bool bChanged = false;
                if (value != m_Kanalart)
                {

                    SetModified();

                    m_Kanalart = value;
                    bChanged = true;
                }

                if (bChanged) // bei Veränderung muss auch OldValue gesetzt werden
                {
                    NotifyPropertyChangedStarted("Kanalart");
                }

                if (bChanged)
                {
                    NotifyPropertyChanged("Kanalart");
                    NotifyPropertyChangedFinished("Kanalart");
                }
            }
        }

        /// <summary>
        /// Whether the lid is pressure-tight; false for a new object.
        /// DruckdichterDeckelInSimulation also treats planned manholes as pressure-tight, and
        /// CheckKopplungsSchachtNichtDruckdicht rejects this flag on a 2D-coupled manhole.
        /// </summary>
        [DescriptionAttribute("Druckdichter Deckel")]
        [DBModelAttribute("bool")]
        [ResultOutputAttribute("bool")]
        [EvdaniaMetaData("SchachtDO_DruckdichterDeckel", -1, false, true, false, false, false, -1, true)]
        public bool DruckdichterDeckel
        {
            get
            {
                return m_DruckdichterDeckel;
            }
            set
            {
                bool bChanged = false;
                if (value != m_DruckdichterDeckel)
                {

                    SetModified();

                    m_DruckdichterDeckel = value;
                    bChanged = true;
                }

                if (bChanged) // bei Veränderung muss auch OldValue gesetzt werden
                {
                    NotifyPropertyChangedStarted("DruckdichterDeckel");
                }

                if (bChanged)
                {
                    NotifyPropertyChanged("DruckdichterDeckel");
                    NotifyPropertyChangedFinished("DruckdichterDeckel");
                }
            }
        }

        /// <summary>
        /// Surface area in square metres for the Preissmann slot; null for a new object. Unlike
        /// Ueberstauflaeche, a negative value only produces a warning through
        /// ruleSchachtOberflaeche. A 2D-coupled manhole needs a value above zero whenever one is
        /// set.
        /// </summary>
        [DescriptionAttribute("Oberfläche für Preissmann-Slot")]
        [DBModelAttribute("double")]
        [ResultOutputAttribute("double")]
        [UnitAttribute("qm", "qm", "Quadratmeter")]
        [EvdaniaMetaData("SchachtDO_Oberflaeche", -1, true, true, false, false, false, -1, true)]
        public double? Oberflaeche
        {
            get
            {
                return m_Oberflaeche;
            }
            set
            {
                bool bChanged = false;
                if (value != m_Oberflaeche)
                {

                    SetModified();

                    m_Oberflaeche = value;
                    bChanged = true;
                }

                if (bChanged) // bei Veränderung muss auch OldValue gesetzt werden
                {
                    NotifyPropertyChangedStarted("Oberflaeche");
                }
                // Same order as in Ueberstauflaeche: the rule runs on every assignment, before the
                // changed notification.
                ruleSchachtOberflaeche.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Oberflaeche");
                    NotifyPropertyChangedFinished("Oberflaeche");
                }
            }
        }

        /// <summary>
        /// Diameter in millimetres, 1000 unless set; null is allowed. FindRelevantCoordinates turns
        /// it into a rim radius of (Durchmesser + 1) / 2000, so 1000 gives 0.5005 in coordinate
        /// units. With null, the angle points are taken straight from the edge geometry.
        /// </summary>
        [DescriptionAttribute("Durchmesser")]
        [DBModelAttribute("int")]
        [EvdaniaMetaData("SchachtDO_Durchmesser", 0, true, true, false, false, false, -1, true)]
        [UnitAttribute("mm", "mm", "Millimeter ")]
        public int? Durchmesser
        {
            get
            {
                return m_Durchmesser;
            }
            set
            {
                bool bChanged = false;
                if (value != m_Durchmesser)
                {

                    SetModified();

                    m_Durchmesser = value;
                    bChanged = true;
                }

                if (bChanged) // bei Veränderung muss auch OldValue gesetzt werden
                {
                    NotifyPropertyChangedStarted("Durchmesser");
                }

                if (bChanged)
                {
                    NotifyPropertyChanged("Durchmesser");
                    NotifyPropertyChangedFinished("Durchmesser");
                }
            }
        }



        /// <summary>
        /// ResultOutput and ModelOutput both return true, so this object takes part in result
        /// output as well as in model storage. ResultTable names the table used for results.
        /// </summary>
        protected override bool ResultOutput
        {
            get
            {
                return true;
            }
        }

        protected override string ResultTable
        {
            get
            {
                return "Schacht";
            }
        }

        void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Deckelhoehe"].Value = Deckelhoehe;
            command.Parameters["@Ueberstauflaeche"].Value = Ueberstauflaeche;
            command.Parameters["@Kanalart"].Value = Kanalart;
            command.Parameters["@DruckdichterDeckel"].Value = DruckdichterDeckel;
            command.Parameters["@Oberflaeche"].Value = Oberflaeche;
            command.Parameters["@Strasse"].Value = Strasse;
            // A referenced street is stored by its Id. Without a reference, DBNull is written
            // explicitly.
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
            // The geometry goes to the database as the binary value that BLOBConverter produces.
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

            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);

            // @Original_Id is filled only when the command contains it, so one method serves
            // commands with and without that parameter. It receives the current Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = Id;

            // The command runs at once. Its affected-row count is not checked, and nothing here
            // catches provider exceptions.
            command.ExecuteNonQuery();
        }

        protected override bool ModelOutput
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Fills the model-table command and runs it. Unlike the result command, it includes
        /// Durchmesser, Color, ColorIndex and ColorLayerName and omits WasserstandTrocken,
        /// ObereHoehe and Exchange.
        /// </summary>
        void ExecuteDbCommandStamm(DbCommand command)
        {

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

            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = Id;

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Snapshots the editable values into the *Old fields so CopyFromOld can restore them. Id,
        /// LastModified, Art, AnzahlKanten, Exchange and the long-term extension values are not
        /// part of the snapshot, so a restore leaves them as they are.
        /// </summary>
        protected override void Copy2Old()
        {
            m_DeckelhoeheOld = m_Deckelhoehe;
            m_UeberstauflaecheOld = m_Ueberstauflaeche;
            m_KanalartOld = m_Kanalart;
            m_DruckdichterDeckelOld = m_DruckdichterDeckel;
            m_OberflaecheOld = m_Oberflaeche;
            m_DurchmesserOld = m_Durchmesser;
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
        /// Restores through the public setters rather than the fields. Each value that differs
        /// therefore calls SetModified and raises its notifications, Deckelhoehe is rounded again,
        /// and both area setters rerun their rules. Called before any Copy2Old, it writes the
        /// defaults of the *Old fields, for example 0.0 as lid height.
        /// </summary>
        protected override void CopyFromOld()
        {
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

        /// <summary>
        /// Aufruf Database.ExecuteNonQuery
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // The attribute type picks the table: ResultOutputAttribute selects the result
            // command, and every other type, DBModelAttribute included, selects the model command.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }

            ExecuteDbCommandStamm(command);
        }

        /// <summary>
        /// Runs every rule even after one fails, because &amp;= does not short-circuit, so all
        /// messages are gathered in one pass. That covers the base rules, both area rules, the
        /// class rule with its four conditions and the lid-height rule.
        /// </summary>
        public override bool Validate()
        {
            bool bIsValid = base.Validate();
            bIsValid &= ruleSchachtUeberstauflaeche.IsValid(this);
            bIsValid &= ruleSchachtOberflaeche.IsValid(this);
            bIsValid &= ruleSchacht.IsValid(this);
            bIsValid &= ruleSchachtDeckelhoehe_1.IsValid(this);
            return bIsValid;
        }

        /// <summary>
        /// Object-level check only: the two rules that concern the whole manhole, without the
        /// per-property area rules that the setters already run.
        /// </summary>
        public override bool ValidateClass()
        {
            bool bIsValid = base.ValidateClass();
            bIsValid &= ruleSchacht.IsValid(this);
            bIsValid &= ruleSchachtDeckelhoehe_1.IsValid(this);

            return bIsValid;
        }

        /// <summary>
        /// Copies values from a SchachtHec through the setters, so each changed value marks the
        /// object modified and notifies. Any other argument type returns false and leaves the
        /// object untouched. Only the listed values travel this way; KonstanterZufluss,
        /// Scheitelhoehe, Kopplung2D and the color values, for example, are not copied.
        /// </summary>
        public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
        {
            SchachtHec hec = itwhhec as SchachtHec;
            if (hec == null)
                return false;

            Deckelhoehe = hec.Deckelhoehe;
            Ueberstauflaeche = hec.Ueberstauflaeche;
            Kanalart = hec.Kanalart;
            DruckdichterDeckel = hec.DruckdichterDeckel;
            Oberflaeche = hec.Oberflaeche;
            Durchmesser = hec.Durchmesser;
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
            // Id and LastModified are copied as well, so the object takes over the identity and
            // timestamp of the source.
            Id = hec.Id;
            Kommentar = hec.Kommentar;
            LastModified = hec.LastModified;

            // X and Y are read and written through the point-geometry interfaces, not through
            // class members.
            IPunctualGeometry punctual = this;
            IPunctualGeometryHec punctualHec = hec;
            punctual.XKoordinate = punctualHec.XKoordinate;
            punctual.YKoordinate = punctualHec.YKoordinate;

            return true;
        }

        /// <summary>
        /// Builds a new SchachtHec holding the same subset of values that
        /// SetFromDataObjectHecGenerated reads back. A round trip through both methods keeps
        /// exactly these values plus the X and Y coordinates.
        /// </summary>
        public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
        {
            SchachtHec hec = new SchachtHec();
            hec.Deckelhoehe = Deckelhoehe;
            hec.Ueberstauflaeche = Ueberstauflaeche;
            hec.Kanalart = Kanalart;
            hec.DruckdichterDeckel = DruckdichterDeckel;
            hec.Oberflaeche = Oberflaeche;
            hec.Durchmesser = Durchmesser;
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

            IPunctualGeometry punctual = this;
            IPunctualGeometryHec punctualHec = hec;
            punctualHec.XKoordinate = punctual.XKoordinate;
            punctualHec.YKoordinate = punctual.YKoordinate;

            return hec;
        }

        /// <summary>
        /// Returns the static GIPSNO. It is a public writable field shared by all instances, so
        /// changing it changes the result for every manhole.
        /// </summary>
        public override short GipsNo
        {
            get
            {
                return GIPSNO;
            }
        }

        /// <summary>
        /// Like GIPSNO, the prefix is a public static field that is read on each call.
        /// </summary>
        public override string GetNewNamePrefix()
        {
            return NewNamePrefix;
        }

        /// <summary>
        /// Checks Ueberstauflaeche against a lower bound of 0 with the bound included and reports
        /// an error in category EXTRAN. The lambda refers to this static field itself, which works
        /// because the field is read only when the rule is evaluated, after it has been assigned.
        /// The rule id is the hash code of the rule's name string.
        /// </summary>
        public static ValidationRule<SchachtDO> ruleSchachtUeberstauflaeche = new ValidationRule<SchachtDO>
              (
                  entity =>
                  {
                      return ruleSchachtUeberstauflaeche.Validate(entity, entity.Ueberstauflaeche);
                  },
                  new CheckDouble
                  {
                      IncludeBoundaries = true,
                      Lower = 0,
                      Typ = Evdania.Basestructures.Enums.ValidationType.Error,
                      Category = "EXTRAN"
                  },
                  "ruleSchachtUeberstauflaeche".GetHashCode()
                  , property: "Ueberstauflaeche"
              );

        /// <summary>
        /// Same bound check, applied to Oberflaeche, but a violation is only a warning and no
        /// category is set.
        /// </summary>
        public static ValidationRule<SchachtDO> ruleSchachtOberflaeche = new ValidationRule<SchachtDO>
              (
                  entity =>
                  {
                      return ruleSchachtOberflaeche.Validate(entity, entity.Oberflaeche);
                  },
                  new CheckDouble
                  {
                      IncludeBoundaries = true,
                      Lower = 0,
                      Typ = Evdania.Basestructures.Enums.ValidationType.Warning
                  },
                  "ruleSchachtOberflaeche".GetHashCode()
                  , property: "Oberflaeche"
              );

        /// <summary>
        /// Object-level rule with four conditions, each true when valid. The Sohlhoehe &lt;
        /// Deckelhoehe condition passes for a manhole without a lid height, because the unset value
        /// is double.MaxValue; ruleSchachtDeckelhoehe_1 catches that case instead. Example: invert
        /// 100.00 and lid 99.50 give an error.
        /// </summary>
        public static ValidationRule<SchachtDO> ruleSchacht = new ValidationRule<SchachtDO>
              (
                  entity =>
                  {
                      return ruleSchacht.Validate(entity, entity.Name);
                  },
                  new CheckCondition<SchachtDO>
                  {
                      Condition = Me => Me.Sohlhoehe < Me.Deckelhoehe,
                      Message = GetResourceString("SchachtDO_CV_ConditionClassValidator2"),
                      Typ = Evdania.Basestructures.Enums.ValidationType.Error,
                      Category = "EXTRAN"
                  },
                  new CheckCondition<SchachtDO>
                  {
                      Condition = Me => Me.CheckTiefliegendeSchachtsohle(),
                      Message = GetResourceString("SchachtDO_CV_ConditionClassValidator1"),
                      Typ = Evdania.Basestructures.Enums.ValidationType.Warning,
                      Category = "Extran"
                  },
                  new CheckCondition<SchachtDO>
                  {
                      Condition = Me => Me.CheckKopplungsSchachtNichtDruckdicht(),
                      Message = GetResourceString("SchachtDO_CV_ConditionClassValidator3"),
                      Typ = Evdania.Basestructures.Enums.ValidationType.Error,
                      Category = "Modellgenerierung"
                  },
                  new CheckCondition<SchachtDO>
                  {
                      Condition = Me => Me.CheckKopplungsschachtOberflaeche(),
                      Message = GetResourceString("SchachtDO_CV_ConditionClassValidator4"),
                      Typ = Evdania.Basestructures.Enums.ValidationType.Error,
                      Category = "Modellgenerierung"
                  },
                  "ruleSchacht".GetHashCode()
                  , property: ""
              );

        /// <summary>
        /// Reports an error while the lid height still holds double.MaxValue, meaning it was never
        /// set or was cleared through Deckelhoehe0 = null. The rule is attached to the Deckelhoehe
        /// property.
        /// </summary>
        public static ValidationRule<SchachtDO> ruleSchachtDeckelhoehe_1 = new ValidationRule<SchachtDO>
              (
                  entity =>
                  {
                      return ruleSchachtDeckelhoehe_1.Validate(entity, entity.Name);
                  },
                  new CheckCondition<SchachtDO>
                  {
                      Condition = Me => { return Me.Deckelhoehe != double.MaxValue; },
                      Message = GetResourceString("SchachtDO_Deckelhoehe_ConditionValidator1"),
                      Typ = Evdania.Basestructures.Enums.ValidationType.Error,
                      Category = "Extran"
                  }
                 , "ruleSchachtDeckelhoehe_1".GetHashCode()
                 , property: "Deckelhoehe"
             );



        /// <summary>
        /// No initialisation of its own; all defaults come from the field initialisers below.
        /// </summary>
        public SchachtDO()
            : base()
        {
        }

        public static short GIPSNO = 1;

        public static string NewNamePrefix = @"S";

        /// <summary>
        /// double.MaxValue marks an unset lid height; Deckelhoehe0 maps it to null.
        /// </summary>
        protected double m_Deckelhoehe = double.MaxValue;

        protected double m_DeckelhoeheOld;

        protected double? m_Ueberstauflaeche;

        protected double? m_UeberstauflaecheOld;

        protected EKanalart m_Kanalart;

        protected EKanalart m_KanalartOld;

        protected bool m_DruckdichterDeckel = false;

        protected bool m_DruckdichterDeckelOld;

        protected double? m_Oberflaeche = null;

        protected double? m_OberflaecheOld;

        /// <summary>
        /// New manholes start with a diameter of 1000 mm.
        /// </summary>
        protected int? m_Durchmesser = 1000;

        protected int? m_DurchmesserOld;

        /// <summary>
        /// Lowest pipe invert found by the last run of CheckTiefliegendeSchachtsohle, or null.
        /// ValidationFailed appends it to the warning text. It is reset only while that warning
        /// criterion is switched on.
        /// </summary>
        double? dNiedrigsteRohrsohle;

        /// <summary>
        /// Überschreibt die Methode zur Aktualisierung der Objekterweiterungen
        /// </summary>
        /// <param name="myExtTables"></param>
        public override void FillExtensionsFromDB(Dictionary<string, Dictionary<int, DataRow>> myExtTables)
        {
            //Base aufrufen
            base.FillExtensionsFromDB(myExtTables);
            //Alle Erweiterungstabellen durchlaufen
            if (myExtTables.ContainsKey("SchachtLangzeitExt") && myExtTables["SchachtLangzeitExt"].ContainsKey(this.Id))
            {
                // Reached only when the extension table has a row for this Id; otherwise the
                // current extension stays as it is. The old extension object is taken out of
                // Extensions and a fresh one is created, so loaded values never mix with earlier
                // ones.
                DataRow myRow = myExtTables["SchachtLangzeitExt"][this.Id];
                //Extension schon vorhanden?
                if (this.m_SchachtLangzeitExt != null)
                {
                    //Extension löschen
                    base.Extensions.Remove(m_SchachtLangzeitExt);
                }
                //Extensionobjekt anlegen
                this.m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
                //Eintrag vorhanden?
                if (myRow != null)
                {
                    //Daten aus DataRow in Objekt speichern
                    m_SchachtLangzeitExt.ReadFromDataRow<DBModelAttribute>(myRow);

                }
            }

        }

        public override int GetHelpId()
        {
            return 0;
        }

        /// <summary>
        /// Installs ext as this manhole's extension. The previous extension is removed from
        /// Extensions, and ext is added only if it is not already there, so two calls with the same
        /// object leave a single entry. Passing the shared StandardObjekt would make the next
        /// setter write replace it again.
        /// </summary>
        public void SetSchachtLangzeitExt(SchachtLangzeitExt ext)
        {
            //Ext schon vorhanden?
            if (this.m_SchachtLangzeitExt != null && base.Extensions.Contains(m_SchachtLangzeitExt))
            {
                //Ext löschen
                base.Extensions.Remove(m_SchachtLangzeitExt);
            }
            if (!base.Extensions.Contains(ext))
            {
                base.Extensions.Add(ext);
            }
            this.m_SchachtLangzeitExt = ext;
        }



        /// <summary>
        /// Zulässiges Überstauvolumen gemäß Arbeitshilfe Abwasser
        /// </summary>
        [DescriptionAttribute("Zulässiges Überstauvolumen gemäß Arbeitshilfe Abwasser")]
        [UnitAttribute("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("SchachtLangzeitExt_ZulUeberstauvolumen", 3, true, true, false, false, false, -1, true)]
        public double? SchachtLangzeitExt_ZulUeberstauvolumen
        {
            get
            {
                // Reading never creates an extension owned by this manhole. A missing one is
                // replaced by the shared StandardObjekt, so reads return its values without
                // allocating.
                if (m_SchachtLangzeitExt == null) m_SchachtLangzeitExt = SchachtLangzeitExt.StandardObjekt;
                return m_SchachtLangzeitExt.ZulUeberstauvolumen;
            }
            set
            {
                // Before the first write the manhole gets its own SchachtLangzeitExt. The new
                // value is then compared with that fresh object's value rather than with the
                // shared default.
                if ((m_SchachtLangzeitExt == null) || (m_SchachtLangzeitExt == SchachtLangzeitExt.StandardObjekt)) m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
                if (m_SchachtLangzeitExt.ZulUeberstauvolumen != value) // Abfrage geänderter Wert
                {

                    SetModified();
                    m_SchachtLangzeitExt.ZulUeberstauvolumen = value;
                    // A notification is raised only when the system is an ExtranSystem with IsGips
                    // set. Otherwise the change is recorded by SetModified alone, without the
                    // started and finished notifications that the core properties use.
                    if (EvdaniaSystem as ExtranSystem is { IsGips: true })
                        NotifyPropertyChanged("SchachtLangzeitExt_ZulUeberstauvolumen");
                }
            }
        }
        /// <summary>
        /// Zulässige Überflutungshäufigkeit gemäß DWA Arbeitsblatt 118 und Arbeitshilfe Abwasser
        /// </summary>
        [DescriptionAttribute("Zulässige Überflutungshäufigkeit gemäß DWA Arbeitsblatt 118 und Arbeitshilfe Abwasser")]
        [UnitAttribute("Häufigkeit", "1/a", "")]
        [EvdaniaMetaData("SchachtLangzeitExt_ZulUeberflutungshaeufigkeit", 3, true, true, true, false, false, -1, true)]
        public double? SchachtLangzeitExt_ZulUeberflutungshaeufigkeit
        {
            get
            {
                // Same lazy pattern as SchachtLangzeitExt_ZulUeberstauvolumen: reads fall back to
                // the shared default, and writes create an extension owned by this manhole.
                if (m_SchachtLangzeitExt == null) m_SchachtLangzeitExt = SchachtLangzeitExt.StandardObjekt;
                return m_SchachtLangzeitExt.ZulUeberflutungshaeufigkeit;
            }
            set
            {
                if ((m_SchachtLangzeitExt == null) || (m_SchachtLangzeitExt == SchachtLangzeitExt.StandardObjekt)) m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
                if (m_SchachtLangzeitExt.ZulUeberflutungshaeufigkeit != value) // Abfrage geänderter Wert
                {

                    SetModified();
                    m_SchachtLangzeitExt.ZulUeberflutungshaeufigkeit = value;
                    if (EvdaniaSystem as ExtranSystem is { IsGips: true })
                        NotifyPropertyChanged("SchachtLangzeitExt_ZulUeberflutungshaeufigkeit");
                }
            }
        }
        /// <summary>
        /// Zulässige Überstauhäufigkeit gemäß DWA Arbeitsblatt 118 und Arbeitshilfe Abwasser
        /// </summary>
        [DescriptionAttribute("Zulässige Überstauhäufigkeit gemäß DWA Arbeitsblatt 118 und Arbeitshilfe Abwasser")]
        [UnitAttribute("Häufigkeit", "1/a", "")]
        [EvdaniaMetaData("SchachtLangzeitExt_ZulUeberstauhaeufigkeit", 3, true, true, true, false, false, -1, true)]
        public double? SchachtLangzeitExt_ZulUeberstauhaeufigkeit
        {
            get
            {
                // Same lazy read and write pattern as the other extension values, with
                // notification only when IsGips is set.
                if (m_SchachtLangzeitExt == null) m_SchachtLangzeitExt = SchachtLangzeitExt.StandardObjekt;
                return m_SchachtLangzeitExt.ZulUeberstauhaeufigkeit;
            }
            set
            {
                if ((m_SchachtLangzeitExt == null) || (m_SchachtLangzeitExt == SchachtLangzeitExt.StandardObjekt)) m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
                if (m_SchachtLangzeitExt.ZulUeberstauhaeufigkeit != value) // Abfrage geänderter Wert
                {

                    SetModified();
                    m_SchachtLangzeitExt.ZulUeberstauhaeufigkeit = value;
                    if (EvdaniaSystem as ExtranSystem is { IsGips: true })
                        NotifyPropertyChanged("SchachtLangzeitExt_ZulUeberstauhaeufigkeit");
                }
            }
        }
        /// <summary>
        /// Held in the long-term extension and handled with the same read and write pattern as
        /// SchachtLangzeitExt_ZulUeberstauvolumen.
        /// </summary>
        [DescriptionAttribute("")]
        [EvdaniaMetaData("SchachtLangzeitExt_Bebauungsklasse", -1, false, false, false, false, false, -1, true)]
        public EBebauungsklasse SchachtLangzeitExt_Bebauungsklasse
        {
            get
            {
                if (m_SchachtLangzeitExt == null) m_SchachtLangzeitExt = SchachtLangzeitExt.StandardObjekt;
                return m_SchachtLangzeitExt.Bebauungsklasse;
            }
            set
            {
                if ((m_SchachtLangzeitExt == null) || (m_SchachtLangzeitExt == SchachtLangzeitExt.StandardObjekt)) m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
                if (m_SchachtLangzeitExt.Bebauungsklasse != value) // Abfrage geänderter Wert
                {

                    SetModified();
                    m_SchachtLangzeitExt.Bebauungsklasse = value;
                    if (EvdaniaSystem as ExtranSystem is { IsGips: true })
                        NotifyPropertyChanged("SchachtLangzeitExt_Bebauungsklasse");
                }
            }
        }
        /// <summary>
        /// A non-nullable int, so a read without an extension of this manhole returns whatever
        /// StandardObjekt holds.
        /// </summary>
        [DescriptionAttribute("")]
        [EvdaniaMetaData("SchachtLangzeitExt_HydrZustandsklasse", -1, false, true, false, false, false, -1, true)]
        public int SchachtLangzeitExt_HydrZustandsklasse
        {
            get
            {
                if (m_SchachtLangzeitExt == null) m_SchachtLangzeitExt = SchachtLangzeitExt.StandardObjekt;
                return m_SchachtLangzeitExt.HydrZustandsklasse;
            }
            set
            {
                if ((m_SchachtLangzeitExt == null) || (m_SchachtLangzeitExt == SchachtLangzeitExt.StandardObjekt)) m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
                if (m_SchachtLangzeitExt.HydrZustandsklasse != value) // Abfrage geänderter Wert
                {

                    SetModified();
                    m_SchachtLangzeitExt.HydrZustandsklasse = value;
                    if (EvdaniaSystem as ExtranSystem is { IsGips: true })
                        NotifyPropertyChanged("SchachtLangzeitExt_HydrZustandsklasse");
                }
            }
        }
        /// <summary>
        /// Metres above datum like the lid height. TransformHeigth shifts it together with the lid.
        /// </summary>
        [DescriptionAttribute("")]
        [UnitAttribute("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("SchachtLangzeitExt_Bezugsniveau", 3, true, true, false, false, false, -1, true)]
        public double? SchachtLangzeitExt_Bezugsniveau
        {
            get
            {
                if (m_SchachtLangzeitExt == null) m_SchachtLangzeitExt = SchachtLangzeitExt.StandardObjekt;
                return m_SchachtLangzeitExt.Bezugsniveau;
            }
            set
            {
                if ((m_SchachtLangzeitExt == null) || (m_SchachtLangzeitExt == SchachtLangzeitExt.StandardObjekt)) m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
                if (m_SchachtLangzeitExt.Bezugsniveau != value) // Abfrage geänderter Wert
                {

                    SetModified();
                    m_SchachtLangzeitExt.Bezugsniveau = value;
                    if (EvdaniaSystem as ExtranSystem is { IsGips: true })
                        NotifyPropertyChanged("SchachtLangzeitExt_Bezugsniveau");
                }
            }
        }
        /// <summary>
        /// Cubic metres, held in the long-term extension.
        /// </summary>
        [DescriptionAttribute("")]
        [UnitAttribute("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("SchachtLangzeitExt_Bagatellgrenze", 3, true, true, false, false, false, -1, true)]
        public double? SchachtLangzeitExt_Bagatellgrenze
        {
            get
            {
                if (m_SchachtLangzeitExt == null) m_SchachtLangzeitExt = SchachtLangzeitExt.StandardObjekt;
                return m_SchachtLangzeitExt.Bagatellgrenze;
            }
            set
            {
                if ((m_SchachtLangzeitExt == null) || (m_SchachtLangzeitExt == SchachtLangzeitExt.StandardObjekt)) m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
                if (m_SchachtLangzeitExt.Bagatellgrenze != value) // Abfrage geänderter Wert
                {

                    SetModified();
                    m_SchachtLangzeitExt.Bagatellgrenze = value;
                    if (EvdaniaSystem as ExtranSystem is { IsGips: true })
                        NotifyPropertyChanged("SchachtLangzeitExt_Bagatellgrenze");
                }
            }
        }
        /// <summary>
        /// The setter compares strings by ordinal equality, so a change in letter case alone counts
        /// as a change.
        /// </summary>
        [DescriptionAttribute("")]
        [EvdaniaMetaData("SchachtLangzeitExt_Risikoklasse", -1, true, true, false, false, true, -1, true)]
        public string SchachtLangzeitExt_Risikoklasse
        {
            get
            {
                if (m_SchachtLangzeitExt == null) m_SchachtLangzeitExt = SchachtLangzeitExt.StandardObjekt;
                return m_SchachtLangzeitExt.Risikoklasse;
            }
            set
            {
                if ((m_SchachtLangzeitExt == null) || (m_SchachtLangzeitExt == SchachtLangzeitExt.StandardObjekt)) m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
                if (m_SchachtLangzeitExt.Risikoklasse != value) // Abfrage geänderter Wert
                {

                    SetModified();
                    m_SchachtLangzeitExt.Risikoklasse = value;
                    if (EvdaniaSystem as ExtranSystem is { IsGips: true })
                        NotifyPropertyChanged("SchachtLangzeitExt_Risikoklasse");
                }
            }
        }



        /// <summary>
        /// While a simulation runs, all follow-up work is skipped, the base handling included. A
        /// change of Deckelhoehe also announces Deckelhoehe0, ObereHoehe and ObereHoehe0, which
        /// follow from it because CalcObereHoehe returns the lid height.
        /// </summary>
        protected override void InternalPropertyChanged(string property)
        {
            if ((evdaniaSystem != null) && (evdaniaSystem.Simulation)) return;

            base.InternalPropertyChanged(property);

            if (property == "Deckelhoehe")
            {
                NotifyPropertyChanged("Deckelhoehe0");
                NotifyPropertyChanged("ObereHoehe");
                NotifyPropertyChanged("ObereHoehe0");
            }

            // A new channel kind reapplies the GIPS configuration only when IsGips is off,
            // validation is on and the system is not filling from the database, so loading does
            // not trigger it.
            if (property == "Kanalart")
                if ((evdaniaSystem != null) && (!evdaniaSystem.IsGips) && (evdaniaSystem.DoValidation) && (!evdaniaSystem.FillingFromDatabase))
                    SetGipsConfiguration(null);


        }

        /// <summary>
        /// Adds the lowest pipe invert, formatted like Sohlhoehe and with its unit, to the warning
        /// about a low-lying manhole invert. The warning is recognised by its type, its check class
        /// and its message, which is compared with the same resource string the rule uses. Example:
        /// invert 100.00 with pipe ends at 100.05 and 100.20 appends 100.05.
        /// </summary>
        public override void ValidationFailed(ValidateResult result)
        {
            base.ValidationFailed(result);

            if (dNiedrigsteRohrsohle.HasValue
                && result.Typ == Evdania.Basestructures.Enums.ValidationType.Warning
                && result.Check is CheckCondition<SchachtDO>
                && result.Message == GetResourceString("SchachtDO_CV_ConditionClassValidator1"))
            {
                string format = GetDoubleFormatString("Sohlhoehe");
                result.Message = result.Message + " " + Resources.NiedrigsteRohrsohle + string.Format(": {0} {1}", dNiedrigsteRohrsohle.Value.ToString(format), GetUnit("Sohlhoehe"));
            }
        }

        /// <summary>
        /// A manhole's upper height is its lid height; sealed, so derived types cannot change that.
        /// For an unset lid this returns double.MaxValue.
        /// </summary>
        protected sealed override double CalcObereHoehe()
        {
            return Deckelhoehe;
        }

        /// <summary>
        /// Shifts the lid height and the extension's reference level by the same amount, then lets
        /// the base shift the rest. A null reference level stays null, because nullable addition
        /// gives null. Reading it may put the shared default in place, and the write then gives
        /// this manhole its own extension.
        /// </summary>
        public override void TransformHeigth(double heigthdiff)
        {
            Deckelhoehe += heigthdiff;
            SchachtLangzeitExt_Bezugsniveau = SchachtLangzeitExt_Bezugsniveau + heigthdiff;
            base.TransformHeigth(heigthdiff);
        }

        /// <summary>
        /// Recomputed on every read by scanning all references; see GetMaxAbsturzHoehe.
        /// </summary>
        public double MaxAbsprung
        {
            get
            {
                return GetMaxAbsturzHoehe();
            }
        }

        /// <summary>
        /// Same lazy extension pattern, but this setter notifies on every change, not only when
        /// IsGips is set.
        /// </summary>
        public RisikoklasseDO SchachtLangzeitExt_RisikoklasseRef
        {
            get
            {
                if (m_SchachtLangzeitExt == null) m_SchachtLangzeitExt = SchachtLangzeitExt.StandardObjekt;
                return m_SchachtLangzeitExt.RisikoklasseRef;
            }

            set
            {
                if ((m_SchachtLangzeitExt == null) || (m_SchachtLangzeitExt == SchachtLangzeitExt.StandardObjekt)) m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
                if (m_SchachtLangzeitExt.RisikoklasseRef != value) // Abfrage geänderter Wert
                {
                    SetModified();
                    m_SchachtLangzeitExt.RisikoklasseRef = value;
                    NotifyPropertyChanged("SchachtLangzeitExt_RisikoklasseRef");
                }
            }
        }

        /// <summary>
        /// Largest height by which a connected pipe's invert at this manhole lies above the manhole
        /// invert. The result is 0 when there is no invert, no connected edge, or no pipe above it.
        /// Only KanteSohleDO edges count. Example: invert 100.00 with pipe ends at 100.80, 100.30
        /// and 99.90 gives 0.80.
        /// </summary>
        private double GetMaxAbsturzHoehe()
        {
            double maxAbsprung = 0.0;

            if (Sohlhoehe0 == null)
                return maxAbsprung;

            // Connected edges are the KanteDO references whose upper or lower manhole is this
            // object; other kinds of reference are ignored.
            var kanten = ListRefs.FindAll(kante => kante is KanteDO && ((kante as KanteDO).SchachtObenRef == this || (kante as KanteDO).SchachtUntenRef == this));

            if (kanten.Count == 0)
                return maxAbsprung;

            foreach (KanteDO kante in kanten)
            {
                if (kante is KanteSohleDO)
                {
                    KanteSohleDO sk = kante as KanteSohleDO;
                    // The ternary picks the edge's invert at the end that touches this manhole:
                    // the upper value when this is the upper manhole, the lower value otherwise.
                    double otherSohle = sk.SchachtObenRef == this ? sk.SohlhoeheObenOr0 : sk.SohlhoeheUntenOr0; // Sohlhoehe des anderen Endes holen

                    if (otherSohle > Sohlhoehe)
                    {
                        maxAbsprung = Math.Max(maxAbsprung, otherSohle - Sohlhoehe);
                    }
                }


            }

            return maxAbsprung;
        }

        /// <summary>
        /// A planned manhole counts as pressure-tight in simulation, whatever its own flag says.
        /// </summary>
        public bool DruckdichterDeckelInSimulation
        {
            get
            {
                return DruckdichterDeckel || Planungsstatus == EPlanungsstatus.Geplant;
            }
        }

        /// <summary>
        /// Validierung, ob die Schachtsohle tiefliegend ist.
        /// Dabei wird die Sohlhoehe des Schachts mit der niedrigsten Sohlhoehe aller angeschlossenen Leitungen verglichen.
        /// </summary>
        /// <returns></returns>
        private bool CheckTiefliegendeSchachtsohle()
        {
            // nur Warnung
            // --- Fehlermeldung "tiefliegende Schachtsohle" falls die Schachtsohle "tiefer liegt" als die Sohlen aller angeschlossener Leitungen
            if (((ExtranSystem)evdaniaSystem).Fehlerkriterien.TiefliegendeSchachtsohleWarnung) // Bedigung für Fehlermeldung
            {
                // Cleared first, so ValidationFailed never appends a value from an earlier run.
                // The method returns true (valid) when there is no invert, no connected edge, a
                // pump among the edges, or a pipe end at most 0.01 above the invert. It returns
                // false, which raises the warning, when no such pipe end turns up.
                dNiedrigsteRohrsohle = null;

                if (Sohlhoehe0 == null)
                    return true;

                var kanten = ListRefs.FindAll(kante => kante is KanteDO && ((kante as KanteDO).SchachtObenRef == this || (kante as KanteDO).SchachtUntenRef == this));

                if (kanten.Count == 0)
                    return true; // keine Validierung, wenn es keine angeschlossenen Leitungen gibt

                foreach (KanteDO kante in kanten)
                {
                    // A pump ends the check as valid at once, even when pipes seen before it have
                    // already been recorded.
                    if (kante is PumpeDO)
                        return true; // bei Pumpen keine Validierung vornehmen

                    if (kante is KanteSohleDO)
                    {
                        KanteSohleDO sk = kante as KanteSohleDO;
                        double otherSohle = sk.SchachtObenRef == this ? sk.SohlhoeheObenOr0 : sk.SohlhoeheUntenOr0; // Sohlhoehe des anderen Endes holen
                        // Because of the 0.01 tolerance, with invert 100.00 a pipe end at 100.01
                        // makes the manhole valid and one at 100.02 does not. Ends above the
                        // tolerance are kept only if lower than the lowest found so far.
                        if (otherSohle > Sohlhoehe + 0.01)
                        {
                            if (dNiedrigsteRohrsohle != null)
                            {
                                if (otherSohle < dNiedrigsteRohrsohle.Value)
                                    dNiedrigsteRohrsohle = otherSohle;
                            }
                            else
                                dNiedrigsteRohrsohle = otherSohle;
                        }
                        else
                        {
                            // One pipe end at or near the invert is enough for the manhole to be
                            // valid.
                            return true;
                        }
                    }
                }

                // Reached when no pipe end lies at the invert. This also happens when the
                // connected edges are neither pumps nor KanteSohleDO, since such edges are
                // skipped. Example: ends at 100.05 and 100.20 over invert 100.00 end here with
                // 100.05 stored.
                return false;
            }
            else
                return true;

        }

        /// <summary>
        /// For an exchange manhole with no connected edge but an attached AussengebietDO, requires
        /// an Oberflaeche of at least 10 square metres, with null counting as 0. Every other
        /// manhole passes. Example: 8.5 gives false and 12 gives true.
        /// </summary>
        public bool CheckCouplingManholeWithNoPipesButExternalAreaHasMinimumSurfaceArea()
        {
            if (Exchange.GetValueOrDefault(false))
            {
                if (!ListRefs.Any(r => r is KanteDO))
                {
                    if (ListRefs.Any(r2 => r2 is AussengebietDO))
                    {
                        return (Oberflaeche ?? 0.0) >= 10.0;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Valid unless the manhole is 2D-coupled and has a pressure-tight lid.
        /// </summary>
        public bool CheckKopplungsSchachtNichtDruckdicht()
        {
            if (Kopplung2D)
                return !DruckdichterDeckel;
            else
                return true;
        }

        /// <summary>
        /// For a 2D-coupled manhole a missing surface is accepted, but a set one must be above
        /// zero, so 0.0 fails. Uncoupled manholes always pass.
        /// </summary>
        public bool CheckKopplungsschachtOberflaeche()
        {
            if (Kopplung2D)
            {
                if (Oberflaeche == null)
                    return true;
                else
                    return Oberflaeche.Value > 0.0;
            }
            else
                return true;
        }


        /// <summary>
        /// Nullable view of the lid height that maps the double.MaxValue sentinel to null and back.
        /// GetGipsProperty tests it so that labels of unset heights stay blank.
        /// </summary>
        [DescriptionAttribute("Deckelhöhe")]
        [UnitAttribute("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("SchachtDO_Deckelhoehe", 3, true, true, false, false, false, -1, true)]
        public double? Deckelhoehe0
        {
            get
            {
                if (m_Deckelhoehe != double.MaxValue)
                    return m_Deckelhoehe;
                else
                    return null;
            }

            set
            {
                if (value != null)
                    Deckelhoehe = (double)value;
                else
                    Deckelhoehe = double.MaxValue;
            }
        }

        /// <summary>
        /// Exact type comparison: only Point and Polygon themselves qualify, not types derived from
        /// them. Any other geometry, such as a LineString, gives false.
        /// </summary>
        public override bool CanBeCreatedFrom(Type geometryType)
        {
            // Punkt- und Polygon-Geometrien sollen auch Schacht erzeugen
            if ((geometryType == typeof(NetTopologySuite.Geometries.Point)) || (geometryType == typeof(NetTopologySuite.Geometries.Polygon)))
                return true;
            else
                return false;
        }



        /// <summary>
        /// Liefert die Eigenschaft zum Namen.
        /// </summary>
        /// <param name="content">Die Bezeichung der Eigenschaft inklusive Nachkommastellen (z.B.: deckelhoehe3).</param>
        /// <returns>Die Eigenschaft des DO.</returns>
        public override string GetGipsProperty(string content)
        {
            // Unknown keys and missing values give the empty string. Keys match case-sensitively,
            // and a trailing 2 or 3 selects the number of decimals.
            string sResult = "";

            switch (content)
            {
                case "zt1":
                    sResult = Zusatztext1forMap;
                    break;
                case "zt2":
                    sResult = Zusatztext2forMap;
                    break;
                case "name":
                    sResult = Name;
                    break;
                case "kommentar":
                    sResult = Kommentar;
                    break;
                case "sohlhoehe2":
                    if (Sohlhoehe0 != null)
                    {
                        double sohlhoehe = Sohlhoehe;
                        sResult = sohlhoehe.ToString("0.00", nfiNetzplan);
                    }
                    break;
                case "sohlhoehe3":
                    if (Sohlhoehe0 != null)
                    {
                        double sohlhoehe = Sohlhoehe;
                        sResult = sohlhoehe.ToString("0.000", nfiNetzplan);
                    }
                    break;
                case "deckelhoehe2":
                    if (Deckelhoehe0 != null)
                    {
                        double deckelhoehe = Deckelhoehe;
                        sResult = deckelhoehe.ToString("0.00", nfiNetzplan);
                    }
                    break;
                case "deckelhoehe3":
                    if (Deckelhoehe0 != null)
                    {
                        double deckelhoehe = Deckelhoehe;
                        sResult = deckelhoehe.ToString("0.000", nfiNetzplan);
                    }
                    break;
                // Depth is lid minus invert, falling back to ground level minus invert when no lid
                // height is set. Example: lid 102.456 and invert 100.200 give 2.256 for
                // schachttiefe3 and 2.26 for schachttiefe2. Without an invert the label is empty.
                case "schachttiefe2":
                    if ((Sohlhoehe0 != null) && (Deckelhoehe0 != null))
                    {
                        double dtiefe = Deckelhoehe - (double)Sohlhoehe0;
                        sResult = dtiefe.ToString("0.00", nfiNetzplan);
                    }
                    else if ((Sohlhoehe0 != null) && (Gelaendehoehe0 != null))
                    {
                        double dtiefe = Gelaendehoehe - (double)Sohlhoehe0;
                        sResult = dtiefe.ToString("0.00", nfiNetzplan);
                    }
                    break;
                case "schachttiefe3":
                    if ((Sohlhoehe0 != null) && (Deckelhoehe0 != null))
                    {
                        double dtiefe = Deckelhoehe - (double)Sohlhoehe0;
                        sResult = dtiefe.ToString("0.000", nfiNetzplan);
                    }
                    else if ((Sohlhoehe0 != null) && (Gelaendehoehe0 != null))
                    {
                        double dtiefe = Gelaendehoehe - (double)Sohlhoehe0;
                        sResult = dtiefe.ToString("0.000", nfiNetzplan);
                    }
                    break;
                case "gelaendehoehe2":
                    if (Gelaendehoehe0 != null)
                    {
                        double gelaendehoehe = Gelaendehoehe;
                        sResult = gelaendehoehe.ToString("0.00", nfiNetzplan);
                    }
                    break;
                case "gelaendehoehe3":
                    if (Gelaendehoehe0 != null)
                    {
                        double gelaendehoehe = Gelaendehoehe;
                        sResult = gelaendehoehe.ToString("0.000", nfiNetzplan);
                    }
                    break;
                // Formatted without decimals, so 12.6 becomes 13.
                case "ueberstauflaeche":
                    if (Ueberstauflaeche != null)
                    {
                        double ueberstauflaeche = (double)Ueberstauflaeche;
                        sResult = ueberstauflaeche.ToString("0", nfiNetzplan);
                    }
                    break;
                case "durchmesser":
                    if (Durchmesser != null)
                    {
                        int durchmesser = (int)Durchmesser;
                        sResult = durchmesser.ToString("0", nfiNetzplan);
                    }
                    break;
                // Gives a fixed resource text for a pressure-tight lid and nothing otherwise.
                case "druckdichterdeckel":
                    if (DruckdichterDeckel)
                    {
                        sResult = Resources.druckdicht;
                    }
                    break;
                default:
                    // Unknown keys fall back to a property of that name; a null value there
                    // gives an empty string.
                    System.Reflection.PropertyInfo info = GetType().GetProperty(content);
                    if (info != null)
                        sResult = info.GetValue(this, null)?.ToString() ?? "";
                    break;
            }

            return sResult;
        }

        /// <summary>
        /// Angle in gon (400 per full turn) between the outgoing edge auslauf and a second edge at
        /// this manhole: the direction of the second edge minus that of auslauf, rounded to two
        /// decimals. auslauf must start here. zulauf must end here, or else start here, in which
        /// case isAuslauf becomes true. Any other arrangement, a missing geometry or a failure
        /// returns null.
        /// </summary>
        public override double? GetGON(KanteDO auslauf, KanteDO zulauf, out bool isAuslauf)
        {
            isAuslauf = false;

            if (auslauf == null || zulauf == null)
                return null;

            if (auslauf.SchachtObenRef != this)
                return null;

            if (zulauf.SchachtUntenRef != this)
            {
                if (zulauf.SchachtObenRef == this)
                    isAuslauf = true;
                else
                    return null;
            }

            try
            {
                double dReturn = 0.0;

                Coordinate coord1;
                Coordinate coord2;
                Coordinate coord3;
                Coordinate coord4;
                // Both vectors point away from the manhole. An outgoing edge uses its first
                // points, an incoming edge its last points, and a second edge that also starts
                // here its first points.
                if (!FindRelevantCoordinates(auslauf, true, out coord1, out coord2))
                    return null;
                if (!FindRelevantCoordinates(zulauf, isAuslauf, out coord3, out coord4))
                    return null;

                // Vektor für Auslauf
                Evdania.Basestructures.Vector2 v1 = new Evdania.Basestructures.Vector2(coord2.X - coord1.X, coord2.Y - coord1.Y);

                // Vektor für Zulauf
                Evdania.Basestructures.Vector2 v2 = new Evdania.Basestructures.Vector2(coord4.X - coord3.X, coord4.Y - coord3.Y);

                // Vektor für Nordrichtung
                Evdania.Basestructures.Vector2 north = new Evdania.Basestructures.Vector2(0.0, -1.0);

                // Vektoren normieren
                v1 /= v1.Length();
                v2 /= v2.Length();

                // Winkel ermitteln
                double dtheta1 = Math.Acos(Evdania.Basestructures.Vector2.Dot(north, v2));
                // Acos only covers 0 to π, so a vector with positive X is mirrored to 2π minus
                // that angle. This gives a direction from 0 to 2π measured from the reference
                // vector (0, -1).
                dtheta1 = v2.X > 0.0 ? 2.0 * Math.PI - dtheta1 : dtheta1;

                // Winkel ermitteln
                double dtheta2 = Math.Acos(Evdania.Basestructures.Vector2.Dot(north, v1));
                dtheta2 = v1.X > 0.0 ? 2.0 * Math.PI - dtheta2 : dtheta2;

                // Worked example: auslauf along (1, 0) has direction 3π/2 and zulauf along (0, -1)
                // has direction 0. The difference of -3π/2 is -300 gon, which wraps to 100.
                dReturn = dtheta1 - dtheta2;

                // in Gon umrechnen und runden
                double dResult = Math.Round((dReturn * 200.0) / Math.PI, 2);

                // Negative differences are wrapped by adding a full turn of 400 gon. Rounding to
                // two decimals happens before the wrap.
                if (dResult < 0)
                    dResult = 400.0 + dResult;

                // A NaN at this point yields null instead of a number.
                if (double.IsNaN(dResult))
                    return null;

                return dResult;

            }
            catch (Exception)
            {

            }

            // Reached only after an exception in the computation, which is swallowed.
            return null;
        }

        /// <summary>
        /// Finds the two points that give an edge's direction at this manhole: the end point at the
        /// manhole and the next point inward. With a diameter set, the end point must lie within
        /// 0.01 of the manhole coordinate in X and Y. An inner point inside the rim is replaced by
        /// a rim point, so the direction comes from the pipe outside the wall. Returns false when
        /// no usable pair exists.
        /// </summary>
        internal bool FindRelevantCoordinates(KanteDO kante, bool isAuslauf, out Coordinate coord1, out Coordinate coord2)
        {
            if (kante.Geometry == null)
            {
                // A missing geometry is rebuilt once by the edge; if that still gives none, the
                // method fails.
                kante.UpdateGeometry();
            }

            if (kante.Geometry == null)
            {
                coord1 = null;
                coord2 = null;
                return false;
            }

            if (isAuslauf)
            {
                coord1 = kante.Geometry.GetCoordinateN(0);
                coord2 = kante.Geometry.GetCoordinateN(1);
            }
            else
            {
                // For the incoming end the last and second-to-last points are used.
                coord1 = kante.Geometry.GetCoordinateN(kante.Geometry.NumPoints - 1);
                coord2 = kante.Geometry.GetCoordinateN(kante.Geometry.NumPoints - 2);
            }

            // Without a diameter the raw end segment is used as it is.
            if (!Durchmesser.HasValue)
                return true;

            // Winkel muss auf Schachtmittelpunkt berechnet werden.

            // Prüfen ob Geometrie an der Schachtseite mit dem Schacht verknüpft ist
            if (!(Math.Abs(coord1.X - Geometry.Coordinate.X) < 0.01
                && Math.Abs(coord1.Y - Geometry.Coordinate.Y) < 0.01))
                return false;

            // Prüfen, ob der zweite Kantenpunkt außerhalb des Schachts liegt
            if (coord1.Distance(coord2) > (Durchmesser.Value + 1) / 2000.0)
                return true;

            // The second point lies inside the rim, so a third point is needed to go further out.
            // With only two points the edge lies wholly inside and no direction can be found.
            if (kante.Geometry.NumPoints <= 2)
                return false;

            // dritten Punkt als zweiten Winkelpunkt für die Berechnung nehmen
            Coordinate coord3C = isAuslauf ? kante.Geometry.GetCoordinateN(1) : kante.Geometry.GetCoordinateN(kante.Geometry.NumPoints - 2);
            // coord3C is the inner point found so far and coord3 the next point outward; the line
            // through them is cut with the rim circle.
            Coordinate coord3 = isAuslauf ? kante.Geometry.GetCoordinateN(2) : kante.Geometry.GetCoordinateN(kante.Geometry.NumPoints - 3);

            // Prüfen ob 3. Kantenpunkt im Schachtinneren liegt
            if (Geometry.Coordinate.Distance(coord3) < (Durchmesser.Value + 1) / 2000.0)
                return false;

            // Schnittpunkte der Geraden mit dem Schacht ermitteln
            Coordinate schnittpunkt1, schnittpunkt2;
            // Example: manhole at (0, 0) with diameter 1000 gives radius 0.5005. Inner point (0.3,
            // 0) and third point (5, 0) cut the circle at (0.5005, 0) and (-0.5005, 0). The one
            // nearer the third point, (0.5005, 0), replaces coord2, while coord1 stays the edge's
            // end point.
            switch (FindLineCircleIntersections(
                Geometry.Coordinate.X,
                Geometry.Coordinate.Y,
                (Durchmesser.Value + 1) / 2000.0, // Radius
                coord3C,
                coord3,
                out schnittpunkt1,
                out schnittpunkt2))
            {
                // No intersection, or any count other than 1 or 2, fails.
                default: // kein Schnittpunkt gefunden
                    return false;
                case 2: // zwei Schnittpunkte: den näher am dritten Punkt liegenden nehmen
                    coord2 = coord3.Distance(schnittpunkt1) < coord3.Distance(schnittpunkt2) ? schnittpunkt1 : schnittpunkt2;
                    break;
                case 1: // ein Schnittpunkt (Tangente)
                    coord2 = schnittpunkt1;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Intersects the infinite line through point1 and point2 with a circle by solving A·t² +
        /// B·t + C = 0 for t in point1 + t·(point2 − point1). The discriminant det decides the
        /// returned count of 0, 1 or 2, and unused outputs are NaN coordinates. Because t is not
        /// limited to 0..1, hits beyond either point count as well.
        /// </summary>
        int FindLineCircleIntersections(double cx, double cy, double radius,
                                 Coordinate point1, Coordinate point2, out Coordinate intersection1, out Coordinate intersection2)
        {
            //Entnommen http://stackoverflow.com/questions/1073336/circle-line-collision-detection
            double dx, dy, A, B, C, det, t;

            dx = point2.X - point1.X;
            dy = point2.Y - point1.Y;

            A = dx * dx + dy * dy;
            B = 2 * (dx * (point1.X - cx) + dy * (point1.Y - cy));
            C = (point1.X - cx) * (point1.X - cx) + (point1.Y - cy) * (point1.Y - cy) - radius * radius;

            det = B * B - 4 * A * C;
            // A near-zero A means the two points coincide, so there is no line; that case is
            // treated like a negative discriminant.
            if (A <= 0.0000001 || det < 0)
            {
                // No real solutions.
                intersection1 = new Coordinate(double.NaN, double.NaN);
                intersection2 = new Coordinate(double.NaN, double.NaN);
                return 0;

            }
            else if (det == 0)
            {
                // One solution.
                t = -B / (2 * A);
                // An exact zero discriminant means the line touches the circle, giving a single
                // point. Lines that are nearly tangent fall into the two-solution branch.
                intersection1 = new Coordinate(point1.X + t * dx, point1.Y + t * dy);
                intersection2 = new Coordinate(double.NaN, double.NaN);
                return 1;

            }
            else
            {
                // Two solutions.
                t = (float)((-B + Math.Sqrt(det)) / (2 * A));
                intersection1 = new Coordinate((point1.X + t * dx), (point1.Y + t * dy));
                t = (float)((-B - Math.Sqrt(det)) / (2 * A));
                intersection2 = new Coordinate((point1.X + t * dx), (point1.Y + t * dy));
                return 2;
            }
        }
    }
}
