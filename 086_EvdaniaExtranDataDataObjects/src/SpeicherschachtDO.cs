/*
 * Holds one storage-shaft record on top of SpeicherbauwerkDO and adds a shaft type, the parameters
 * a, b and c of an area function, the time of maximum volume and an initial HRT value in seconds.
 * The simple property setters share one pattern: compare with the stored value, mark the object
 * modified, and raise started, changed and finished notifications around any validation call.
 * ExecuteDbCommand fills a prepared DbCommand from these and the inherited values, either for the
 * result table or for the model table. Copy2Old and CopyFromOld take and restore a snapshot.
 * SetFromDataObjectHecGenerated and GetDataObjectHecGenerated copy values to and from a
 * SpeicherschachtHec. The static constructor builds the three validation rules that the setters
 * and Validate rely on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using NetTopologySuite.Geometries;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.Extran.Simulation.Netzobjekte;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Gis;
using Evdania.Gis.Base;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Klasse, die eine einzelnen Datensatz des Speicherschachts repräsentiert. Sie repräsentiert damit eine
    /// klassische TableObject mit den entsprechenden Properties, die mit dem Modell gemappt werden.
    /// </summary>
    [Serializable, HEConnectAttribute, Description(""), Evdania.Extran.Database.DBModelAttribute("Speicherschacht", true), Evdania.Extran.Database.ResultOutputAttribute("Speicherschacht", true)]
    public class SpeicherschachtDO : SpeicherbauwerkDO, Evdania.Extran.Simulation.ISpeicherschacht
    {

        /// <summary>
        /// Snapshot of the type, filled by Copy2Old and written back by CopyFromOld; the other
        /// fields ending in Old here and in the base class work the same way.
        /// </summary>
        protected Evdania.Extran.Simulation.ESpeicherschacht m_TypOld;
        /// <summary>
        /// Null means no value. CheckExponent rejects null only when Typ is Funktional, so tabular
        /// shafts may leave it empty.
        /// </summary>
        protected double? m_Exponent = null;
        protected double? m_ExponentOld = null;
        /// <summary>
        /// Assigned once in the static constructor and shared by all instances. The Exponent setter
        /// and Validate both evaluate it against the instance.
        /// </summary>
        public static ValidationRule<Evdania.Extran.Data.DataObjects.SpeicherschachtDO> ruleSpeicherschachtExponent;
        protected double? m_Koeffizient = null;
        protected double? m_KoeffizientOld = null;
        public static ValidationRule<Evdania.Extran.Data.DataObjects.SpeicherschachtDO> ruleSpeicherschachtKoeffizient;
        protected double? m_Konstante = null;
        protected double? m_KonstanteOld = null;
        public static ValidationRule<Evdania.Extran.Data.DataObjects.SpeicherschachtDO> ruleSpeicherschachtKonstante;
        /// <summary>
        /// Written only by the result-table command. Copy2Old and the Hec conversions do not touch
        /// it.
        /// </summary>
        protected DateTime m_ZeitpunktMaxVolumen;
        /// <summary>
        /// Not written by either database command here, not part of the Copy2Old snapshot and not
        /// copied by the Hec conversions.
        /// </summary>
        protected double? m_AnfangsHRT = null;



        /// <summary>
        /// Always returns the constant 0 for this type.
        /// </summary>
        public override int GetHelpId()
        {
            return 0;
        }


        /// <summary>
        /// Returned by GipsNo for every instance. Because the field is public, static and writable,
        /// assigning it changes the value for all shafts at once.
        /// </summary>
        public static short GIPSNO = 2;

        /// <summary>
        /// Returned by GetNewNamePrefix.
        /// </summary>
        public static string NewNamePrefix = "SP";

        /// <summary>
        /// New instances start as Tabellarisch. The three Check methods therefore pass, and
        /// CheckTabWerteVorhanden requires a non-empty table until the type is changed.
        /// </summary>
        protected Evdania.Extran.Simulation.ESpeicherschacht m_Typ = Simulation.ESpeicherschacht.Tabellarisch;
        [ResultOutputAttribute("ESpeicherschacht"), DBModelAttribute("ESpeicherschacht"), Description("Speicherschachttyp"), EvdaniaMetaData("SpeicherschachtDO_Typ", -1, false, true)]
        public Evdania.Extran.Simulation.ESpeicherschacht Typ
        {
            get
            {
                return this.m_Typ;
            }
            set
            {
                // Unlike the three area-function setters, this setter runs no validation rule.
                // Switching to Funktional does not re-check Exponent, Koeffizient or Konstante
                // until their setters or Validate run.
                bool changed = false;
                if (value != m_Typ)
                {
                    // The object is marked modified only on a real change. Assigning the current
                    // value raises no events and leaves the modified state alone.
                    this.SetModified();
                    m_Typ = value;
                    changed = true;
                }
                // Started is raised after the field already holds the new value. Changed and
                // Finished follow as a pair.
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Typ");
                }
                if (changed)
                {
                    this.NotifyPropertyChanged("Typ");
                    this.NotifyPropertyChangedFinished("Typ");
                }
            }
        }
        [ResultOutputAttribute("double"), DBModelAttribute("double"), Description("Exponent, Größe b der Flächenfunktion"), EvdaniaMetaData("SpeicherschachtDO_Exponent", -1)]
        public double? Exponent
        {
            get
            {
                return this.m_Exponent;
            }
            set
            {
                bool changed = false;
                double? nullable = value;
                double? current = this.m_Exponent;
                // Two nullables count as equal only if both HasValue flags match and the defaults
                // compare equal. For example, null versus 0.0 has defaults 0 == 0 but HasValue
                // false versus true, so it counts as a change. Because NaN == NaN is false,
                // assigning NaN again is reported as a change every time.
                if (!(nullable.GetValueOrDefault() == current.GetValueOrDefault() & nullable.HasValue == current.HasValue))
                {
                    this.SetModified();
                    m_Exponent = value;
                    changed = true;
                }
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Exponent");
                }
                // The rule runs on every assignment, even when nothing changed, and its boolean
                // result is discarded here. Validate is the place that combines the results.
                SpeicherschachtDO.ruleSpeicherschachtExponent.IsValid(this);
                if (changed)
                {
                    this.NotifyPropertyChanged("Exponent");
                    this.NotifyPropertyChangedFinished("Exponent");
                }
            }
        }
        [ResultOutputAttribute("double"), DBModelAttribute("double"), Description("Koeffizient, Größe a  der Flächenfunktion"), EvdaniaMetaData("SpeicherschachtDO_Koeffizient", -1)]
        public double? Koeffizient
        {
            get
            {
                return this.m_Koeffizient;
            }
            set
            {
                bool changed = false;
                double? nullable = value;
                double? current = this.m_Koeffizient;
                if (!(nullable.GetValueOrDefault() == current.GetValueOrDefault() & nullable.HasValue == current.HasValue))
                {
                    this.SetModified();
                    m_Koeffizient = value;
                    changed = true;
                }
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Koeffizient");
                }
                // Evaluated on every assignment regardless of change, the same way as the Exponent
                // rule.
                SpeicherschachtDO.ruleSpeicherschachtKoeffizient.IsValid(this);
                if (changed)
                {
                    this.NotifyPropertyChanged("Koeffizient");
                    this.NotifyPropertyChangedFinished("Koeffizient");
                }
            }
        }
        [ResultOutputAttribute("double"), DBModelAttribute("double"), Description("Konstante, Größe c der Flächenfunktion"), EvdaniaMetaData("SpeicherschachtDO_Konstante", -1)]
        public double? Konstante
        {
            get
            {
                return this.m_Konstante;
            }
            set
            {
                bool changed = false;
                double? nullable = value;
                double? current = this.m_Konstante;
                if (!(nullable.GetValueOrDefault() == current.GetValueOrDefault() & nullable.HasValue == current.HasValue))
                {
                    this.SetModified();
                    m_Konstante = value;
                    changed = true;
                }
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Konstante");
                }
                // Evaluated on every assignment regardless of change, the same way as the Exponent
                // rule.
                SpeicherschachtDO.ruleSpeicherschachtKonstante.IsValid(this);
                if (changed)
                {
                    this.NotifyPropertyChanged("Konstante");
                    this.NotifyPropertyChangedFinished("Konstante");
                }
            }
        }
        [ResultOutputAttribute("DateTime"), Description(""), EvdaniaMetaData("SpeicherschachtDO_ZeitpunktMaxVolumen", -1, false, false)]
        public DateTime ZeitpunktMaxVolumen
        {
            get
            {
                return this.m_ZeitpunktMaxVolumen;
            }
            set
            {
                bool changed = false;
                // DateTime equality compares only ticks. A value that differs only in DateTimeKind
                // is not treated as a change.
                if (value != m_ZeitpunktMaxVolumen)
                {
                    this.SetModified();
                    m_ZeitpunktMaxVolumen = value;
                    changed = true;
                }
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("ZeitpunktMaxVolumen");
                }
                if (changed)
                {
                    this.NotifyPropertyChanged("ZeitpunktMaxVolumen");
                    this.NotifyPropertyChangedFinished("ZeitpunktMaxVolumen");
                }
            }
        }
        /// <summary>
        /// The Unit attribute declares seconds for this value.
        /// </summary>
        [System.ComponentModel.Description(""), Unit("s", "s", "Sekunde"), EvdaniaMetaData("SpeicherschachtDO_AnfangsHRT", -1, true, false, false, false, false, -1, false)]
        public System.Nullable<double> AnfangsHRT
        {
            get
            {
                return this.m_AnfangsHRT;
            }
            set
            {
                bool changed = false;
                double? nullable = value;
                double? current = this.m_AnfangsHRT;
                // This setter only stores the value and notifies. It never calls SetModified, so
                // changing AnfangsHRT alone does not mark the record modified.
                if (!(nullable.GetValueOrDefault() == current.GetValueOrDefault() & nullable.HasValue == current.HasValue))
                {
                    this.m_AnfangsHRT = value;
                    changed = true;
                }
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("AnfangsHRT");
                }
                if (changed)
                {
                    this.NotifyPropertyChanged("AnfangsHRT");
                    this.NotifyPropertyChangedFinished("AnfangsHRT");
                }
            }
        }

        /// <summary>
        /// Reports that this type takes part in result output. ResultTable below names the table
        /// "Speicherschacht".
        /// </summary>
        protected override bool ResultOutput { get { return true; } }

        protected override string ResultTable { get { return "Speicherschacht"; } }

        /// <summary>
        /// Fills the result-table command by parameter name and executes it. Besides the shared
        /// columns, it writes the result-only values ZeitpunktMaxVolumen, VerdunstungsVerlust,
        /// MaxVolumen, VolumenTrocken, WasserstandTrocken, ObereHoehe and Exchange, but no color
        /// columns. The command must already define every parameter named here.
        /// </summary>
        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Exponent"].Value = Exponent;
            command.Parameters["@Koeffizient"].Value = Koeffizient;
            command.Parameters["@Konstante"].Value = Konstante;
            // The converter receives the command as well as the date, so the stored form can
            // depend on the command it is written to.
            command.Parameters["@ZeitpunktMaxVolumen"].Value = EvdaniaDateTimeConverter.ToDbObject(command, ZeitpunktMaxVolumen);
            command.Parameters["@HoeheVollfuellung"].Value = HoeheVollfuellung;
            command.Parameters["@Absetzwirkung"].Value = Absetzwirkung;
            command.Parameters["@VolumenVollfuellung"].Value = VolumenVollfuellung;
            command.Parameters["@Ueberstauflaeche"].Value = Ueberstauflaeche;
            command.Parameters["@Verdunstungsfaktor"].Value = Verdunstungsfaktor;
            command.Parameters["@VerdunstungsVerlust"].Value = VerdunstungsVerlust;
            command.Parameters["@MaxVolumen"].Value = MaxVolumen;
            command.Parameters["@VolumenTrocken"].Value = VolumenTrocken;
            command.Parameters["@Strasse"].Value = Strasse;
            // The reference is stored as the referenced object's Id, or as DBNull when no street
            // object is linked.
            if(StrasseRef != null)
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
            // @Original_Id is filled only when the command defines it, so this one method serves
            // commands with and without that parameter; it receives the current Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            // The affected-row count is not checked.
            command.ExecuteNonQuery();
        }


        /// <summary>
        /// Reports that this type takes part in model output, which is written through
        /// ExecuteDbCommandStamm.
        /// </summary>
        protected override bool ModelOutput { get { return true; } }


        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Exponent"].Value = Exponent;
            command.Parameters["@Koeffizient"].Value = Koeffizient;
            command.Parameters["@Konstante"].Value = Konstante;
            command.Parameters["@HoeheVollfuellung"].Value = HoeheVollfuellung;
            command.Parameters["@Absetzwirkung"].Value = Absetzwirkung;
            command.Parameters["@VolumenVollfuellung"].Value = VolumenVollfuellung;
            command.Parameters["@Ueberstauflaeche"].Value = Ueberstauflaeche;
            command.Parameters["@Verdunstungsfaktor"].Value = Verdunstungsfaktor;
            command.Parameters["@Strasse"].Value = Strasse;
            if(StrasseRef != null)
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
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Snapshots this type's fields and the inherited ones, including the table and geometry.
        /// Id, LastModified, ZeitpunktMaxVolumen and AnfangsHRT are not part of the snapshot.
        /// </summary>
        protected override void Copy2Old()
        {
            m_TypOld = m_Typ;
            m_ExponentOld = m_Exponent;
            m_KoeffizientOld = m_Koeffizient;
            m_KonstanteOld = m_Konstante;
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
        /// Restores through the properties rather than the fields. Every value that differs marks
        /// the object modified, raises notifications and, for the three area-function values, runs
        /// their rules. Typ is restored first, so those rules already see the restored type.
        /// </summary>
        protected override void CopyFromOld()
        {
            Typ = m_TypOld;
            Exponent = m_ExponentOld;
            Koeffizient = m_KoeffizientOld;
            Konstante = m_KonstanteOld;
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
        /// Type dispatch: ResultOutputAttribute selects the result-table writer. Any other
        /// attribute type argument, such as DBModelAttribute, falls through to the model-table
        /// writer.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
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
        /// The base checks run first. The non-short-circuit &amp;= evaluates all three rules even
        /// after an earlier failure, so each rule reports its result.
        /// </summary>
        public override bool Validate()
        {
            bool result = base.Validate();
            result &= ruleSpeicherschachtExponent.IsValid(this);
            result &= ruleSpeicherschachtKoeffizient.IsValid(this);
            result &= ruleSpeicherschachtKonstante.IsValid(this);
            return result;
        }

        /// <summary>
        /// Builds the three rules before any instance exists, because every area-function setter
        /// and Validate use them. Each rule pairs two checks. One is a condition that the value is
        /// present when Typ is Funktional. The other is a double check with an inclusive lower
        /// bound of 0, so 0 passes and negative values are errors.
        /// </summary>
        static SpeicherschachtDO()
        {
            // The lambda reads the static field that is assigned a few lines further down. This
            // works because the lambda is called only when the rule validates, after assignment.
            Func<SpeicherschachtDO, ValidateResult> funcCheckExponent = entity => ruleSpeicherschachtExponent.Validate(entity, entity.Exponent);
            CheckElement[] checkExponent = 
            {
                new CheckCondition<SpeicherschachtDO>
                {
                    // Delegates to CheckExponent, which returns false only for a Funktional shaft
                    // without an Exponent.
                    Condition = (Me => Me.CheckExponent()),
                    Message = GetResourceString("SpeicherschachtDO_Exponent_ConditionValidator1"),
                    Typ = ValidationType.Error,
                    Category = "Extran"
                },
                new CheckDouble 
                { 
                    Lower = 0,
                    IncludeBoundaries = true,
                    Typ = ValidationType.Error,
                    Category = "Extran"
                }
            };
            // The third argument is the hash code of the rule's name string. The last argument
            // names the checked property.
            ruleSpeicherschachtExponent = new ValidationRule<SpeicherschachtDO>(funcCheckExponent, checkExponent, "ruleSpeicherschachtExponent".GetHashCode(), "Exponent");
            Func<SpeicherschachtDO, ValidateResult> funcCheckKoeffizient = entity => ruleSpeicherschachtKoeffizient.Validate(entity, entity.Koeffizient);
            CheckElement[] checkKoeffizient = 
            {
                new CheckCondition<SpeicherschachtDO>
                {
                    Condition = (Me => Me.CheckKoeffizient()),
                    Message = GetResourceString("SpeicherschachtDO_Koeffizient_ConditionValidator1"),
                    Typ = ValidationType.Error,
                    Category = "Extran"
                },
                new CheckDouble 
                { 
                    Lower = 0,
                    IncludeBoundaries = true,
                    Typ = ValidationType.Error,
                    Category = "Extran"
                }
            };
            // Built exactly like the Exponent rule, but reads Koeffizient and calls
            // CheckKoeffizient.
            ruleSpeicherschachtKoeffizient = new ValidationRule<SpeicherschachtDO>(funcCheckKoeffizient, checkKoeffizient, "ruleSpeicherschachtKoeffizient".GetHashCode(), "Koeffizient");
            Func<SpeicherschachtDO, ValidateResult> funcCheckKonstante = entity => ruleSpeicherschachtKonstante.Validate(entity, entity.Konstante);
            CheckElement[] checkKonstante = 
            {
                new CheckCondition<SpeicherschachtDO>
                {
                    Condition = (Me => Me.CheckKonstante()),
                    Message = GetResourceString("SpeicherschachtDO_Konstante_ConditionValidator1"),
                    Typ = ValidationType.Error,
                    Category = "Extran"
                },
                new CheckDouble 
                { 
                    Lower = 0,
                    IncludeBoundaries = true,
                    Typ = ValidationType.Error,
                    Category = "Extran"
                }
            };
            // Built exactly like the Exponent rule, but reads Konstante and calls CheckKonstante.
            ruleSpeicherschachtKonstante = new ValidationRule<SpeicherschachtDO>(funcCheckKonstante, checkKonstante, "ruleSpeicherschachtKonstante".GetHashCode(), "Konstante");

        }


        /// <summary>
        /// Setzt alle gemeinsamen Eigenschaften mit einem ISpeicherschaftDTO gleich (für Konvertierungsfunktionen in andere DTO-Formate)
        /// </summary>
        public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
        {
            // Any other Hec type is rejected and this object stays unchanged.
            if (!(itwhhec is SpeicherschachtHec))
            {
                return false;
            }
            // The explicit cast cannot fail here, because the type test above has already passed.
            var hec = (SpeicherschachtHec)itwhhec;
            // Typ is set before the three area-function values, so their setter-time rule checks
            // see the incoming type.
            Typ = hec.Typ;
            Exponent = hec.Exponent;
            Koeffizient = hec.Koeffizient;
            Konstante = hec.Konstante;
            // A null source table leaves the current Tabelle untouched. Otherwise a fresh
            // collection is built and each key/value pair is copied into it, so later edits to the
            // Hec list do not reach this object.
            if (hec.Tabelle != null)
            {
                Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
                hec.Tabelle.ForEach(ent => Tabelle.Add(new EvdaniaKeyValuePair<double, double>(ent.Key, ent.Value)));
            }
            // Only the listed values are copied. HoeheVollfuellung, VolumenVollfuellung,
            // KonstanterZufluss, Scheitelhoehe, Kopplung2D, Schluckvermoegen, the color values,
            // ZeitpunktMaxVolumen and AnfangsHRT keep their current values.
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
            // The identity and the modification time are taken over from the source, not generated
            // here.
            Id = hec.Id;
            Kommentar = hec.Kommentar;
            LastModified = hec.LastModified;
            // Only the first matching pair of geometry interfaces is applied. Point coordinates
            // are copied directly; line and multipolygon geometries go through their converters.
            if (this is IPunctualGeometry punctual && itwhhec is IPunctualGeometryHec punctualHec)
            {
                punctual.XKoordinate = punctualHec.XKoordinate;
                punctual.YKoordinate = punctualHec.YKoordinate;
            }
            else if (this is ILineGeometry line && itwhhec is ILineGeometryHec lineHec)
            {
                HECConverterLineGeometry.Set(line, lineHec);
            }
            else if (this is IMultiPolygonGeometry polygon && itwhhec is IMultiPolygonGeometryHec polygonHec)
            {
                HECConverterMultiPolygonGeometry.Set(polygon, polygonHec);
            }
            return true;
        }

        /// <summary>
        /// Erzeugt eine DataObectHec-Repräsentation des Speicherschaftes (für Konvertierungsfunktionen in andere DTO-Formate).
        /// </summary>
        public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
        {
            // Mirrors SetFromDataObjectHecGenerated and carries the same subset of values in the
            // opposite direction.
            var hec = new SpeicherschachtHec();
            hec.Typ = Typ;
            hec.Exponent = Exponent;
            hec.Koeffizient = Koeffizient;
            hec.Konstante = Konstante;
            // Without a table, hec.Tabelle keeps whatever value a new SpeicherschachtHec gives it.
            // With a table, each pair is copied into a new list.
            if (Tabelle != null)
            {
                hec.Tabelle = new List<KeyValuePairHec<double, double>>();
                Tabelle.ForEach(ent => hec.Tabelle.Add(new KeyValuePairHec<double, double>(ent.Key, ent.Value)));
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
            // Geometry is exported only if SpeicherschachtHec implements the geometry interface
            // that matches this object's geometry kind.
            if (this is IPunctualGeometry punctual && hec is IPunctualGeometryHec punctualHec)
            {
                punctualHec.XKoordinate = punctual.XKoordinate;
                punctualHec.YKoordinate = punctual.YKoordinate;
            }
            else if (this is ILineGeometry line && hec is ILineGeometryHec lineHec)
            {
                HECConverterLineGeometry.Get(line, lineHec);
            }
            else if (this is IMultiPolygonGeometry polygon && hec is IMultiPolygonGeometryHec polygonHec)
            {
                HECConverterMultiPolygonGeometry.Get(polygon, polygonHec);
            }
            return hec;
        }


        /// <summary>
        /// code for properties
        /// required by interface
        /// </summary>
        public override short GipsNo
        {
            // Backed by the shared static GIPSNO.
            get { return GIPSNO; }
        }

        /// <summary>
        /// Prefix der für NEW_<ID> gesetzten Namen
        /// </summary>
        public override string GetNewNamePrefix()
        {
            // Backed by the shared static NewNamePrefix.
            return NewNamePrefix;
        }

        /// <summary>
        /// Gibt die Höhe des höchsten Wertes des Funktionspaars im Speicherschacht zurück.
        /// Wird benutzt um fehlerhafte Funktionspaare im Speicherschacht zu erkennen.
        /// </summary>
        public double GetMaxHoehe()
        {
            // A missing or empty table yields double.MaxValue. Otherwise the key of the last entry
            // is taken as the largest height, which assumes the table is ordered by ascending key.
            if (this.m_Tabelle == null || this.m_Tabelle.Count == 0) return double.MaxValue;
            double maxHeight = this.m_Tabelle[this.m_Tabelle.Count - 1].Key;
            // Example with Sohlhoehe 100 and last key 3.5. If Gelaendehoehe is 102, then 103.5 >
            // 102 and the method returns 103.5. If Gelaendehoehe is 105, it returns 105. Rounding
            // to 3 decimals keeps a sum such as 102.0000001 from exceeding 102.
            double gelaendehoehe = this.Gelaendehoehe;
            // Wenn die letzte Höhe der Tabelle + Sohlhöhe über Gelaendehoehe hinaus geht, dann wird diese zurückgegeben.
            if (Math.Round(maxHeight + this.Sohlhoehe, 3) > gelaendehoehe || gelaendehoehe == double.MaxValue)
            {
                gelaendehoehe = maxHeight + this.Sohlhoehe;
            }
            return gelaendehoehe;
        }

        public SpeicherschachtDO() { }

        /// <summary>
        /// Verschiebt die Knotenhöhenangaben um den übergebenen Höhendifferenz
        /// </summary>
        /// <param name="heigthdiff">Höhendifferenz</param>
        public override void TransformHeigth(double heigthdiff)
        {
            // Adds nothing to the base shift of heights.
            base.TransformHeigth(heigthdiff);
        }

        /// <summary>
        /// Überprüft ob die Konstante einen Wert hat (verwendet vom ValidationRule ruleSpeicherschachtKonstante).
        /// </summary>
        public bool CheckKonstante()
        {
            // Only Funktional shafts require Konstante. Every other type passes.
            if (this.Typ == ESpeicherschacht.Funktional)
                return Konstante != null;
            return true;
        }

        /// <summary>
        /// Überprüft ob der Exponent einen Wert hat (verwendet vom ValidationRule ruleSpeicherschachtExponent).
        /// </summary>
        public bool CheckExponent()
        {
            // Only Funktional shafts require Exponent. Every other type passes.
            if (this.Typ == Simulation.ESpeicherschacht.Funktional)
                return Exponent != null;
            return true;
        }

        /// <summary>
        /// Überprüft ob der Koeffizient einen Wert hat (verwendet vom ValidationRule ruleSpeicherschachtKoeffizient).
        /// </summary>
        public bool CheckKoeffizient()
        {
            // Only Funktional shafts require Koeffizient. Every other type passes.
            if (this.Typ == Simulation.ESpeicherschacht.Funktional)
                return Koeffizient != null;
            return true;
        }

        /// <summary>
        /// Returns false only for a Tabellarisch shaft whose table is null or has no entries. Every
        /// other type passes regardless of the table.
        /// </summary>
        public override bool CheckTabWerteVorhanden()
        {
            if (this.Typ == ESpeicherschacht.Tabellarisch)
            {
                if (this.Tabelle == null) return false;

                if (this.Tabelle.Count == 0) return false;
            }
            return true;
        }

        /// <summary>
        /// Takes the base conversion and then adjusts the result by target type. A SchachtDO loses
        /// its Anfangswasserstand and gets Deckelhoehe set to its Gelaendehoehe. An AuslassDO loses
        /// its Anfangswasserstand. A VersickerungselementDO gets Tabelle when the shaft is
        /// Tabellarisch and FlaechenFunktion for any other type.
        /// </summary>
        public override T Convert<T>()
        {
            var res = base.Convert<T>();
            if (res is SchachtDO)
            {
                (res as SchachtDO).Anfangswasserstand = null;
                (res as SchachtDO).Deckelhoehe = (res as SchachtDO).Gelaendehoehe;
            }
            else if (res is AuslassDO)
            {
                (res as AuslassDO).Anfangswasserstand = null;
            }
            else if (res is VersickerungselementDO)
            {
                (res as VersickerungselementDO).Typ = (this.Typ == ESpeicherschacht.Tabellarisch) ? EVersickerungselement.Tabelle : EVersickerungselement.FlaechenFunktion;
                // The table is carried over only when the target uses table type. A function-type
                // target keeps the table it received from the base conversion.
                if ((res as VersickerungselementDO).Typ == EVersickerungselement.Tabelle)
                    (res as SpeicherbauwerkDO).Tabelle = this.Tabelle;
            }
            return res;
        }

        /// <summary>
        /// Computes the full-filling volume for each non-null shaft. The shaft is added to the
        /// simulation, the returned DTO is stored and validated, and its volume is read at the
        /// height HoeheVollfuellung minus Sohlhoehe. For example, 104 − 100 queries GetVolume(4).
        /// </summary>
        public static void BerechneVolumenVollfuellung(List<SpeicherschachtDO> listSS)
        {
            try
            {
                IExtranSimulation IT = ExtranFabrik.GetFactory().Simulation;
                foreach (SpeicherschachtDO ss in listSS)
                {
                    if (null != ss)
                    {
                        // Each failure is swallowed per shaft, so the remaining shafts are still
                        // processed. A failing shaft keeps its previous VolumenVollfuellung,
                        // though ss.DTO may already have been replaced.
                        try
                        {
                            ss.DTO = IT.Add(ss);
                            ss.DTO.Validate();
                            // If the DTO does not implement ISpeicherbauwerkDTO, dto is null and
                            // the next line throws into the per-shaft catch.
                            ISpeicherbauwerkDTO dto = ss.DTO as ISpeicherbauwerkDTO;
                            ss.VolumenVollfuellung = dto.GetVolume(ss.HoeheVollfuellung - ss.Sohlhoehe);
                        }
                        catch { }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Gibt verschiedene Eigenschaften des Objektes dem entsprechenden String nach zurück.
        /// </summary>
        public override string GetGipsProperty(string content)
        {
            // Fixed lowercase keys select formatted values using nfiNetzplan; a key that yields
            // nothing returns the empty string. Any other key is looked up by reflection as a
            // public property name, and its ToString result is returned, or "" for a null value or
            // an unknown name.
            string result = "";
            switch (content)
            {
                case "name": result = Name; break;
                case "kommentar": result = Kommentar; break;
                case "zt1": result = Zusatztext1forMap; break;
                case "zt2": result = Zusatztext2forMap; break;
                // The guard tests Gelaendehoehe0, but the formatted value is Gelaendehoehe.
                case "gelaendehoehe2":
                    if (this.Gelaendehoehe0.HasValue)
                        result = this.Gelaendehoehe.ToString("0.00", nfiNetzplan);
                    break;
                case "gelaendehoehe3":
                    if (this.Gelaendehoehe0.HasValue)
                        result = this.Gelaendehoehe.ToString("0.000", nfiNetzplan);
                    break;
                case "sohlhoehe2":
                    if (this.Sohlhoehe0.HasValue)
                        result = this.Sohlhoehe.ToString("0.00", nfiNetzplan);
                    break;
                // Unlike "sohlhoehe2", this key formats Sohlhoehe without checking Sohlhoehe0.
                case "sohlhoehe3":
                    result = this.Sohlhoehe.ToString("0.000", nfiNetzplan);
                    break;
                // Depth is Gelaendehoehe minus Sohlhoehe0. For example, 102.5 − 100.25 gives
                // "2.25", and "schachttiefe3" gives "2.250".
                case "schachttiefe2":
                    if (this.Sohlhoehe0.HasValue && this.Gelaendehoehe0.HasValue)
                        result = (this.Gelaendehoehe - this.Sohlhoehe0.Value).ToString("0.00", nfiNetzplan);
                    break;
                case "schachttiefe3":
                    if (this.Sohlhoehe0.HasValue && this.Gelaendehoehe0.HasValue)
                        result = (this.Gelaendehoehe - this.Sohlhoehe0.Value).ToString("0.000", nfiNetzplan);
                    break;
                // The "0" format rounds to a whole number, so 12.6 is shown as "13".
                case "ueberstauflaeche":
                    if (this.Ueberstauflaeche.HasValue)
                        result = this.Ueberstauflaeche.Value.ToString("0", nfiNetzplan);
                    break;
                // The volume is shown only for Tabellarisch shafts that have a value. Every other
                // type yields "".
                case "vmax":
                    if (this.Typ == ESpeicherschacht.Tabellarisch && this.VolumenVollfuellung.HasValue)
                        result = this.VolumenVollfuellung.Value.ToString("0.00", nfiNetzplan);
                    break;
                default:
                    // Reflection uses the exact, case-sensitive public property name of the
                    // runtime type.
                    PropertyInfo pi = this.GetType().GetProperty(content);
                    if (pi != null)
                        result = pi.GetValue(this, null)?.ToString() ?? "";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Prüft ob ein Speicherschacht-Objekt vom Typ geometryType erzeugt werden kann.
        /// </summary>
        /// <param name="geometryType">Typ der zu Erzeugenden Geometrie</param>
        /// <returns></returns>
        public override bool CanBeCreatedFrom(Type geometryType)
        {
            // Only the exact types Point and Polygon are accepted. Any other geometry type,
            // including MultiPolygon, returns false.
            if ((geometryType == typeof(Point)) ||
                (geometryType == typeof(Polygon)))
                return true;
            return false;
        }


    }
}
