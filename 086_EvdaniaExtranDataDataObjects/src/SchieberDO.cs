/*
 * Holds one Schieber edge as an editable data object built on KanteProfilDO. Its setters follow a
 * common sequence: round where needed, mark the object modified, run the property's validation
 * rule, then raise started, changed and finished notifications. ExecuteDbCommand picks between two
 * parameter fillers by its type argument, so one writes the result table and the other the model
 * table. The export overrides first copy bottom heights from the referenced upper and lower nodes.
 * Copy2Old and CopyFromOld snapshot and restore values, the Hec methods convert to and from
 * SchieberHec, and InternalPropertyChanged keeps ProfiltypSchieber and Profiltyp in step.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using Evdania.Business.Framework;
using Evdania.Extran.Simulation;
using Evdania.Extran.Database;
using NetTopologySuite.Geometries;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Data.HECDataObjects;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Evdania.Extran.Data.DataObjects.SchieberDO
    /// </summary>
    [Serializable]
    [HEConnectAttribute(true)]
    [Description("")]
    [ResultOutputAttribute("Schieber", true)]
    [DBModelAttribute("Schieber", true)]
    public class SchieberDO : KanteProfilDO, ISchieber
    {  

        #region "Interface Implementierung"

        /// <summary>
        /// Always returns 0 for this class, whatever the object's state.
        /// </summary>
        public override int GetHelpId()
        {
            return 0;
        }

        #endregion

        #region "Variablendeklaration"

        /// <summary>
        /// Each m_XOld field below holds the value copied by Copy2Old and written back through the
        /// matching property setter by CopyFromOld.
        /// </summary>
        protected double m_Auslassbeiwert;
        protected double m_AuslassbeiwertOld;
        /// <summary>
        /// Each static rule field is assigned once in the static constructor. It is shared by all
        /// instances, and both the property setter and Validate use it.
        /// </summary>
        public static ValidationRule<SchieberDO> ruleSchieberAuslassbeiwert;

        /// <summary>
        /// Nullable because an unset opening time is allowed; the setter keeps the value at one
        /// decimal place.
        /// </summary>
        protected double? m_Oeffnungszeit;
        protected double? m_OeffnungszeitOld;
        public static ValidationRule<SchieberDO> ruleSchieberOeffnungszeit;

        protected ESchieber m_Typ;
        protected ESchieber m_TypOld;

        protected double m_HoeheUnterkante;
        protected double m_HoeheUnterkanteOld;

        /// <summary>
        /// Has no Old copy and no database parameter. It is persisted only indirectly through
        /// Profiltyp, which SyncProfiltyp keeps in step with it.
        /// </summary>
        protected EProfiltypGS m_ProfiltypSchieber;
        public static ValidationRule<SchieberDO> ruleSchieberProfiltypSchieber;

        protected bool m_Verluste;
        protected bool m_VerlusteOld;

        protected double m_MaximaleHubhoehe;
        protected double m_MaximaleHubhoeheOld;
        public static ValidationRule<SchieberDO> ruleSchieberMaximaleHubhoehe;

        /// <summary>
        /// Nulllage and Rueckschlagklappe are written only by the model-table command, not by the
        /// result-table command.
        /// </summary>
        protected double m_Nulllage;
        protected double m_NulllageOld;

        protected bool m_Rueckschlagklappe;
        protected bool m_RueckschlagklappeOld;

        /// <summary>
        /// Held only in memory: neither database command writes it and Copy2Old does not snapshot
        /// it.
        /// </summary>
        protected double m_Stellung;

        protected double m_Verfahrgeschwindigkeit;
        protected double m_VerfahrgeschwindigkeitOld;
        public static ValidationRule<SchieberDO> ruleSchieberVerfahrgeschwindigkeit;

        protected double m_Anfangsstellung;
        protected double m_AnfangsstellungOld;
        public static ValidationRule<SchieberDO> ruleSchieberAnfangsstellung;

        #endregion

        /// <summary>
        /// Class-level rule keyed on Name. Validate and ValidateClass both run it.
        /// </summary>
        public static ValidationRule<SchieberDO> ruleSchieber;

        /// <summary>
        /// Returned unchanged by the GipsNo override.
        /// </summary>
        public static short GIPSNO = 11;

        /// <summary>
        /// Returned by GetNewNamePrefix.
        /// </summary>
        public static string NewNamePrefix = "SCH";

        #region "Eigenschaftsdeklaration"

        /// <summary>
        /// Plain value with no rounding; the rule built in the static constructor checks it against
        /// the bounds 0 and 1 with the boundaries excluded.
        /// </summary>
        [ResultOutputAttribute("double")]
        [DBModelAttribute("double")]
        [Description("")]
        [EvdaniaMetaDataAttribute("SchieberDO_Auslassbeiwert", -1, false, true, false, false, false, -1, true)]
        public double Auslassbeiwert
        {
            get
            {
                return m_Auslassbeiwert;
            }
            set
            {
                // Step order matters here. The rule runs between the started and changed
                // notifications, so listeners see the validation state before the change is
                // reported. The rule runs on every assignment, even when the value is unchanged.
                bool notify = false;
                if (value != m_Auslassbeiwert)
                {
                    this.SetModified();
                    m_Auslassbeiwert = value;
                    notify = true;
                }
                if (notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChangedStarted("Auslassbeiwert");
                }
                ruleSchieberAuslassbeiwert.IsValid(this);
                if(notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChanged("Auslassbeiwert");
                    NotifyPropertyChangedFinished("Auslassbeiwert");
                }
            }         
        }

        /// <summary>
        /// Stored at one decimal place. For example, 12.46 is stored as 12.5, and a later
        /// assignment of 12.54 also rounds to 12.5, so it counts as no change.
        /// </summary>
        [ResultOutputAttribute("double")]
        [DBModelAttribute("double")]
        [Description("Zeit von vollständig zu bis vollständig geöffnet")]
        [UnitAttribute("s","s","Sekunde")]
        [EvdaniaMetaDataAttribute("SchieberDO_Oeffnungszeit", 1, true, true, false, false, false, -1, true)]
        public double? Oeffnungszeit
        {
            get
            {
                return m_Oeffnungszeit;
            }
            set
            {
                bool notify = false;
                // Rounding happens before the comparison, so values that differ only beyond the
                // first decimal neither mark the object modified nor raise notifications.
                if (value.HasValue)
                    value = Math.Round(value.Value, 1);
                // The comparison is on Nullable<double>, so null against null is equal and null
                // against a number counts as a change.
                if (value != m_Oeffnungszeit)
                {
                    this.SetModified();
                    m_Oeffnungszeit = ((value != null) ? Math.Round(value.Value, 1) : (value));                   
                    notify = true;
                }
                if (notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChangedStarted("Oeffnungszeit");
                }
                ruleSchieberOeffnungszeit.IsValid(this);
                if(notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChanged("Oeffnungszeit");
                    NotifyPropertyChangedFinished("Oeffnungszeit");
                }
            }         
        }

        /// <summary>
        /// No validation runs in this setter; the unchanged case raises no events at all.
        /// </summary>
        [ResultOutputAttribute("ESchieber")]
        [DBModelAttribute("ESchieber")]
        [Description("Schiebertyp")]
        [EvdaniaMetaDataAttribute("SchieberDO_Typ", -1, false, true, false, false, false, -1, true)]
        public ESchieber Typ
        {
            get
            {
                return m_Typ;
            }
            set
            {
                bool notify = false;
                if (value != m_Typ)
                {
                    this.SetModified();
                    m_Typ = value;
                    notify = true;
                }
                if (notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChangedStarted("Typ");
                }
                if(notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChanged("Typ");
                    NotifyPropertyChangedFinished("Typ");
                }
            }         
        }

        /// <summary>
        /// Rounded to millimetres, three decimals. For example, 101.2344 is stored as 101.234.
        /// </summary>
        [ResultOutputAttribute("double")]
        [DBModelAttribute("double")]
        [Description("Höhe der Schieberunterkante")]
        [UnitAttribute("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaDataAttribute("SchieberDO_HoeheUnterkante", 3, false, true, false, false, false, -1, true)]
        public double HoeheUnterkante
        {
            get
            {
                return m_HoeheUnterkante;
            }
            set
            {
                bool notify = false;
                // Rounding before the comparison means that assigning 101.2341 over a stored
                // 101.234 leaves the object unmodified and silent.
                value = Math.Round(value, 3);
                if (value != m_HoeheUnterkante)
                {
                    this.SetModified();
                    m_HoeheUnterkante = Math.Round(value, 3);
                    notify = true;
                }
                if (notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChangedStarted("HoeheUnterkante");
                }
                if(notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChanged("HoeheUnterkante");
                    NotifyPropertyChangedFinished("HoeheUnterkante");
                }
            }         
        }

        /// <summary>
        /// Unlike the other setters, this one does not call SetModified. The change reaches
        /// Profiltyp through InternalPropertyChanged and SyncProfiltyp.
        /// </summary>
        [Description("Profiltyp für den Grund-/Seitenauslass")]
        [EvdaniaMetaDataAttribute("SchieberDO_ProfiltypSchieber", -1, false, true, false, false, false, -1, true)]
        public EProfiltypGS ProfiltypSchieber
        {
            get
            {
                return m_ProfiltypSchieber;
            }
            set
            {
                bool notify = false;
                if (value != m_ProfiltypSchieber)
                {					
                    m_ProfiltypSchieber = value;
                    notify = true;
                }
				if (notify) //muss innerhalb von if(notify) stehen!
				{
					NotifyPropertyChangedStarted("ProfiltypSchieber");
				}
				ruleSchieberProfiltypSchieber.IsValid(this);
				if(notify) //muss innerhalb von if(notify) stehen!
				{
					NotifyPropertyChanged("ProfiltypSchieber");
					NotifyPropertyChangedFinished("ProfiltypSchieber");
				}
            }         
        }

        /// <summary>
        /// Plain flag without validation, written by both database commands.
        /// </summary>
        [ResultOutputAttribute("bool")]
        [DBModelAttribute("bool")]
        [Description("Zusätzliche Verluste durch Einbaurahmen")]
        [EvdaniaMetaDataAttribute("SchieberDO_Verluste", -1, false, true, false, false, false, -1, true)]
        public bool Verluste
        {
            get
            {
                return m_Verluste;
            }
            set
            {
                bool notify = false;
                if (value != m_Verluste)
                {
                    this.SetModified();
                    m_Verluste = value;
                    notify = true;
                }
                if (notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChangedStarted("Verluste");
                }
                if(notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChanged("Verluste");
                    NotifyPropertyChangedFinished("Verluste");
                }
            }         
        }

        /// <summary>
        /// Rounded to three decimals, then validated by two fatal checks: it must lie above the
        /// upper node's bottom and not above its ground or lid height.
        /// </summary>
        [ResultOutputAttribute("double")]       
        [DBModelAttribute("double")]
        [Description("maximale Hubhöhe, d.h. höchste Schieberstellung")]
        [UnitAttribute("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaDataAttribute("SchieberDO_MaximaleHubhoehe", 3, false, true, false, false, false, -1, true)]
        public double MaximaleHubhoehe
        {
            get
            {
                return m_MaximaleHubhoehe;
            }
            set
            {
                bool notify = false;
                // Rounding first keeps the stored value and the validation input identical to what
                // the database receives.
                value = Math.Round(value, 3);
                if (value != m_MaximaleHubhoehe)
                {
                    this.SetModified();
                    m_MaximaleHubhoehe = Math.Round(value, 3);
                    notify = true;
                }
                if (notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChangedStarted("MaximaleHubhoehe");
                }
                ruleSchieberMaximaleHubhoehe.IsValid(this);
                if(notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChanged("MaximaleHubhoehe");
                    NotifyPropertyChangedFinished("MaximaleHubhoehe");
                }
            }         
        }

        /// <summary>
        /// Marked obsolete in its description and flagged non-editable in its metadata, but still
        /// rounded, persisted to the model table and snapshotted.
        /// </summary>
        [DBModelAttribute("double")]
        [Description("Schiebernulllage, d.h. tiefste Schieberstellung (OBSOLET)")]
        [UnitAttribute("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaDataAttribute("SchieberDO_Nulllage", 3, false, false, false, false, false, -1, true)]
        public double Nulllage
        {
            get
            {
                return m_Nulllage;
            }
            set
            {
                bool notify = false;
                value = Math.Round(value, 3);
                if (value != m_Nulllage)
                {
                    this.SetModified();
                    m_Nulllage = Math.Round(value, 3);
                    notify = true;
                }
                if (notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChangedStarted("Nulllage");
                }
                if(notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChanged("Nulllage");
                    NotifyPropertyChangedFinished("Nulllage");
                }
            }         
        }

        /// <summary>
        /// Obsolete flag, still written by the model-table command and snapshotted.
        /// </summary>
        [DBModelAttribute("bool")]
        [Description("Rückschlagklappe (OBSOLET)")]
        [EvdaniaMetaDataAttribute("SchieberDO_Rueckschlagklappe", -1, false, false, false, false, false, -1, true)]
        public bool Rueckschlagklappe
        {
            get
            {
                return m_Rueckschlagklappe;
            }
            set
            {
                bool notify = false;
                if (value != m_Rueckschlagklappe)
                {
                    this.SetModified();
                    m_Rueckschlagklappe = value;
                    notify = true;
                }
                if (notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChangedStarted("Rueckschlagklappe");
                }
                if(notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChanged("Rueckschlagklappe");
                    NotifyPropertyChangedFinished("Rueckschlagklappe");
                }
            }         
        }

        /// <summary>
        /// Obsolete position value rounded to three decimals.
        /// </summary>
        [Description("aktuelle Schieberstellung (OBSOLET)")]
        [UnitAttribute("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaDataAttribute("SchieberDO_Stellung", 3, false, false, false, false, false, -1, true)]
        public double Stellung
        {
            get
            {
                return m_Stellung;
            }
            // Unlike most setters, this one does not call SetModified and runs no rule; changes
            // only raise notifications.
            set
            {
                bool notify = false;
                value = Math.Round(value, 3);
                if (value != m_Stellung)
                {
                    m_Stellung = Math.Round(value, 3);
                    notify = true;
                }
                if (notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChangedStarted("Stellung");
                }
                if(notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChanged("Stellung");
                    NotifyPropertyChangedFinished("Stellung");
                }
            }         
        }

        /// <summary>
        /// Not rounded. The rule requires it to be at least 0, and greater than 0 when a
        /// controlling measurement series references this object.
        /// </summary>
        [ResultOutputAttribute("double")]
        [DBModelAttribute("double")]
        [Description("Verfahrgeschwindigkeit (OBSOLET)")]
        [UnitAttribute("m_s", "m/s", "Meter pro Sekunde")]
        [EvdaniaMetaDataAttribute("SchieberDO_Verfahrgeschwindigkeit", -1, false, false, false, false, false, -1, true)]
        public double Verfahrgeschwindigkeit
        {
            get
            {
                return m_Verfahrgeschwindigkeit;
            }
            set
            {
                bool notify = false;
                if (value != m_Verfahrgeschwindigkeit)
                {
                    this.SetModified();
                    m_Verfahrgeschwindigkeit = value;
                    notify = true;
                }
                if (notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChangedStarted("Verfahrgeschwindigkeit");
                }
                ruleSchieberVerfahrgeschwindigkeit.IsValid(this);
                if(notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChanged("Verfahrgeschwindigkeit");
                    NotifyPropertyChangedFinished("Verfahrgeschwindigkeit");
                }
            }         
        }

        /// <summary>
        /// Rounded to three decimals. AktOeffnungsweite is derived from it, and
        /// InternalPropertyChanged re-announces that value when this one changes.
        /// </summary>
        [ResultOutputAttribute("double")]
        [DBModelAttribute("double")]
        [Description("Anfangsstellung des Schiebers")]
        [UnitAttribute("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaDataAttribute("SchieberDO_Anfangsstellung", 3, false, true, false, false, false, -1, true)]
        public double Anfangsstellung
        {
            get
            {
                return m_Anfangsstellung;
            }
            set
            {
                bool notify = false;
                // The rounded value is what CheckAnfangsstellung and CheckAnfangstHubhoehe compare
                // against node heights and MaximaleHubhoehe.
                value = Math.Round(value, 3);
                if (value != m_Anfangsstellung)
                {
                    this.SetModified();
                    m_Anfangsstellung = Math.Round(value, 3);
                    notify = true;
                }
                if (notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChangedStarted("Anfangsstellung");
                }
                ruleSchieberAnfangsstellung.IsValid(this);
                if(notify) //muss innerhalb von if(notify) stehen!
                {
                    NotifyPropertyChanged("Anfangsstellung");
                    NotifyPropertyChangedFinished("Anfangsstellung");
                }
            }         
        }

        /// <summary>
        /// Read-only and computed on every read. It is null when there is no upper node reference.
        /// </summary>
        [Description("")]
        [UnitAttribute("m", "m", "Meter ")]
        [EvdaniaMetaDataAttribute("SchieberDO_AktOeffnungsweite", -1, true, true, true, true, false, -1, false)]
        public double? AktOeffnungsweite
        {
            get 
            {
                return CalcAktOeffnungsweite();
            }
        }

        /// <summary>
        /// Read-only and computed on every read from MaximaleHubhoehe. It is null when there is no
        /// upper node reference.
        /// </summary>
        [Description("")]
        [UnitAttribute("m", "m", "Meter ")]
        [EvdaniaMetaDataAttribute("SchieberDO_MaxOeffnungsweite", -1, true, true, true, true, false, -1, false)]
        public double? MaxOeffnungsweite
        {
            get 
            {
                return CalcMaxOeffnungsweite();
            }
        }

        #endregion

        /// <summary>
        /// Setting this to true makes this class take part in result-table output, and ResultTable
        /// names the target table.
        /// </summary>
        protected override bool ResultOutput
        {
            get { return true; }
        }

        protected override string ResultTable
        {
            get { return "Schieber"; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Auslassbeiwert"].Value = Auslassbeiwert;
            command.Parameters["@Oeffnungszeit"].Value = Oeffnungszeit;
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@HoeheUnterkante"].Value = HoeheUnterkante;
            command.Parameters["@Verluste"].Value = Verluste;
            command.Parameters["@MaximaleHubhoehe"].Value = MaximaleHubhoehe;
            command.Parameters["@Verfahrgeschwindigkeit"].Value = Verfahrgeschwindigkeit;
            command.Parameters["@Anfangsstellung"].Value = Anfangsstellung;
            command.Parameters["@Profiltyp"].Value = Profiltyp;
            command.Parameters["@Sonderprofilbezeichnung"].Value = Sonderprofilbezeichnung;
            // References are stored by Id, and a missing reference becomes DBNull rather than a
            // null object.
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
            // The geometry is stored as a blob via BLOBConverter.
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Planungsstatus"].Value = Planungsstatus;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // The timestamp goes through a converter that also receives the command, so the stored
            // form can depend on the command it is written with.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id exists only in commands that target an existing row; when present it
            // gets the current Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = this.Id;
            command.ExecuteNonQuery();
        }
        
        /// <summary>
        /// Enables the model-table path, which ExecuteDbCommandStamm serves.
        /// </summary>
        protected override bool ModelOutput
        {
            get { return true; }
        }

        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Auslassbeiwert"].Value = Auslassbeiwert;
            command.Parameters["@Oeffnungszeit"].Value = Oeffnungszeit;
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@HoeheUnterkante"].Value = HoeheUnterkante;
            command.Parameters["@Verluste"].Value = Verluste;
            command.Parameters["@MaximaleHubhoehe"].Value = MaximaleHubhoehe;
            command.Parameters["@Nulllage"].Value = Nulllage;
            command.Parameters["@Rueckschlagklappe"].Value = Rueckschlagklappe;
            command.Parameters["@Verfahrgeschwindigkeit"].Value = Verfahrgeschwindigkeit;
            command.Parameters["@Anfangsstellung"].Value = Anfangsstellung;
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
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = this.Id;
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Copies current backing fields, including the inherited edge and profile fields, into
        /// their Old counterparts. CopyFromOld restores from this snapshot, so call this first.
        /// ProfiltypSchieber and Stellung are not part of the snapshot.
        /// </summary>
        protected override void Copy2Old()
        {
            m_AuslassbeiwertOld = m_Auslassbeiwert;
            m_OeffnungszeitOld = m_Oeffnungszeit;
            m_TypOld = m_Typ;
            m_HoeheUnterkanteOld = m_HoeheUnterkante;
            m_VerlusteOld = m_Verluste;
            m_MaximaleHubhoeheOld = m_MaximaleHubhoehe;
            m_NulllageOld = m_Nulllage;
            m_RueckschlagklappeOld = m_Rueckschlagklappe;
            m_VerfahrgeschwindigkeitOld = m_Verfahrgeschwindigkeit;
            m_AnfangsstellungOld = m_Anfangsstellung;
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
        /// Restores the snapshot through the public setters rather than the fields. Each restored
        /// value is therefore rounded again, can mark the object modified, runs its rule and raises
        /// notifications.
        /// </summary>
        protected override void CopyFromOld()
        {
            Auslassbeiwert = m_AuslassbeiwertOld;
            Oeffnungszeit = m_OeffnungszeitOld;
            Typ = m_TypOld;
            HoeheUnterkante = m_HoeheUnterkanteOld;
            Verluste = m_VerlusteOld;
            MaximaleHubhoehe = m_MaximaleHubhoeheOld;
            Nulllage = m_NulllageOld;
            Rueckschlagklappe = m_RueckschlagklappeOld;
            Verfahrgeschwindigkeit = m_VerfahrgeschwindigkeitOld;
            Anfangsstellung = m_AnfangsstellungOld;
            // Restoring Profiltyp is what brings ProfiltypSchieber back, through the sync in
            // InternalPropertyChanged, because ProfiltypSchieber itself is not snapshotted.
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
        /// Dispatches on the attribute type argument. ResultOutputAttribute selects the
        /// result-table filler, and any other type falls through to the model-table filler.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
                ExecuteDbCommandResult(command);
            else
                ExecuteDbCommandStamm(command);
        }

        /// <summary>
        /// Runs every rule even after one has failed, because &amp;= on bool evaluates both sides.
        /// All messages are produced in one pass, and the result is true only if the base and all
        /// seven rules pass.
        /// </summary>
        public override Boolean Validate()
        {
            bool result = base.Validate();
            result &= ruleSchieberAuslassbeiwert.IsValid(this);
            result &= ruleSchieberOeffnungszeit.IsValid(this);            
            result &= ruleSchieberProfiltypSchieber.IsValid(this);
            result &= ruleSchieberMaximaleHubhoehe.IsValid(this);
            result &= ruleSchieberVerfahrgeschwindigkeit.IsValid(this);
            result &= ruleSchieberAnfangsstellung.IsValid(this);
            result &= ruleSchieber.IsValid(this);
            return result;
        }

        /// <summary>
        /// Class-level check only: the base class rules plus ruleSchieber, without the per-property
        /// rules.
        /// </summary>
        public override Boolean ValidateClass()
        {
            bool result = base.ValidateClass();
            result &= ruleSchieber.IsValid(this);
            return result;
        }

        /// <summary>
        /// Copies values from a SchieberHec through the setters, so rounding, rules and
        /// notifications apply. It returns false and changes nothing when the argument is of
        /// another type. Oeffnungszeit, Typ, HoeheUnterkante and the obsolete values are not taken
        /// over here.
        /// </summary>
        public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
        {
            SchieberHec hec = itwhhec as SchieberHec;
            if (hec == null)
                return false;

            this.Auslassbeiwert = hec.Auslassbeiwert;
            // ProfiltypSchieber is assigned before Profiltyp, so when the two are synced the
            // Profiltyp from hec is applied last.
            this.ProfiltypSchieber = hec.ProfiltypSchieber;
            this.Verluste = hec.Verluste;
            this.MaximaleHubhoehe = hec.MaximaleHubhoehe;
            this.Verfahrgeschwindigkeit = hec.Verfahrgeschwindigkeit;
            this.Anfangsstellung = hec.Anfangsstellung;
            this.Profiltyp = hec.Profiltyp;
            this.Sonderprofilbezeichnung = hec.Sonderprofilbezeichnung;
            this.Geometrie1 = hec.Geometrie1;
            this.Geometrie2 = hec.Geometrie2;
            this.Geometrie3 = hec.Geometrie3;
            this.Geometrie4 = hec.Geometrie4;
            this.SohlhoeheUnten = hec.SohlhoeheUnten;
            this.SohlhoeheOben = hec.SohlhoeheOben;
            this.SchachtOben = hec.SchachtOben;
            this.SchachtUnten = hec.SchachtUnten;
            this.Material = hec.Material;
            this.Zusatztext1 = hec.Zusatztext1;
            this.Zusatztext2 = hec.Zusatztext2;
            this.Planungsstatus = hec.Planungsstatus;
            this.Name = hec.Name;
            this.Id = hec.Id;
            this.Kommentar = hec.Kommentar;
            this.LastModified = hec.LastModified;
            // These three geometry checks are independent ifs, so every interface the object
            // implements gets its values copied.
            if (this is IPunctualGeometry && itwhhec is IPunctualGeometryHec)
            {
                ((IPunctualGeometry)this).XKoordinate = ((IPunctualGeometryHec)itwhhec).XKoordinate;
                ((IPunctualGeometry)this).YKoordinate = ((IPunctualGeometryHec)itwhhec).YKoordinate;
            }
            if (this is ILineGeometry && hec is ILineGeometryHec)
            {
                HECConverterLineGeometry.Set(this, (ILineGeometryHec)hec);
            }
            if (this is IMultiPolygonGeometry && hec is IMultiPolygonGeometryHec)
            {
                HECConverterMultiPolygonGeometry.Set((IMultiPolygonGeometry)this, (IMultiPolygonGeometryHec)hec);
            }
            return true;
        }

        /// <summary>
        /// Builds a new SchieberHec from the current values; the set of copied values mirrors
        /// SetFromDataObjectHecGenerated.
        /// </summary>
        public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
        {
            SchieberHec dst = new SchieberHec();
            dst.Auslassbeiwert = this.Auslassbeiwert;
            dst.ProfiltypSchieber = this.ProfiltypSchieber;
            dst.Verluste = this.Verluste;
            dst.MaximaleHubhoehe = this.MaximaleHubhoehe;
            dst.Verfahrgeschwindigkeit = this.Verfahrgeschwindigkeit;
            dst.Anfangsstellung = this.Anfangsstellung;
            dst.Profiltyp = this.Profiltyp;
            dst.Sonderprofilbezeichnung = this.Sonderprofilbezeichnung;
            dst.Geometrie1 = this.Geometrie1;
            dst.Geometrie2 = this.Geometrie2;
            dst.Geometrie3 = this.Geometrie3;
            dst.Geometrie4 = this.Geometrie4;
            dst.SohlhoeheUnten = this.SohlhoeheUnten;
            dst.SohlhoeheOben = this.SohlhoeheOben;
            dst.SchachtOben = this.SchachtOben;
            dst.SchachtUnten = this.SchachtUnten;
            dst.Material = this.Material;
            dst.Zusatztext1 = this.Zusatztext1;
            dst.Zusatztext2 = this.Zusatztext2;
            dst.Planungsstatus = this.Planungsstatus;
            dst.Name = this.Name;
            dst.Id = this.Id;
            dst.Kommentar = this.Kommentar;
            dst.LastModified = this.LastModified;
            // Here the geometry branches form an else-if chain, so only the first matching
            // geometry kind is transferred.
            if (this is IPunctualGeometry && dst is IPunctualGeometryHec)
            {
                ((IPunctualGeometryHec)dst).XKoordinate = ((IPunctualGeometry)this).XKoordinate;
                ((IPunctualGeometryHec)dst).YKoordinate = ((IPunctualGeometry)this).YKoordinate;
            }
            else if (this is ILineGeometry && dst is ILineGeometryHec)
            {
                HECConverterLineGeometry.Get(this, (ILineGeometryHec)dst);
            }
            else if (this is IMultiPolygonGeometry && dst is IMultiPolygonGeometryHec)
            {
                HECConverterMultiPolygonGeometry.Get((IMultiPolygonGeometry)this, (IMultiPolygonGeometryHec)dst);
            }
            return dst;
        }

        public override short GipsNo
        {
            get { return GIPSNO; }
        }

        public override string GetNewNamePrefix() 
        {
            return NewNamePrefix;
        }

        /// <summary>
        /// Moves the heights by the mean of the two shifts. For example, hdiffO 0.4 and hdiffU 0.2
        /// give 0.3, so an Anfangsstellung of 101.250 becomes 101.550. The base call then applies
        /// its own handling of both shifts.
        /// </summary>
        public override void TransformHeigth(double hdiffO, double hdiffU)
        {
            double hdiff = (hdiffO + hdiffU) / 2;
            Anfangsstellung += hdiff;
            MaximaleHubhoehe += hdiff;
            base.TransformHeigth(hdiffO, hdiffU);
        }

        /// <summary>
        /// The millimetre views report "mm", while every other property keeps the unit the base
        /// class gives.
        /// </summary>
        public override string GetUnit(string property)
        {
            if (property == nameof(Geometrie1MM) || property == nameof(Geometrie2MM))
                return "mm";

            return base.GetUnit(property);
        }

        /// <summary>
        /// Millimetre view of Geometrie1, which is stored in metres. For example, 0.8 m reads as
        /// 800, and setting 1200 stores 1.2.
        /// </summary>
        [UnitAttribute("mm", "mm", "Millimeter")]
        [EvdaniaMetaDataAttribute("KanteProfilDO_Geometrie1", 0, false, true, false, false, false, -1, true)]
        public override double Geometrie1MM
        {
            get { return Geometrie1 * 1000; }
            set { Geometrie1 = value / 1000; }
        }

        /// <summary>
        /// Nullable millimetre view of Geometrie2; a null value stays null in both directions
        /// through lifted arithmetic.
        /// </summary>
        [UnitAttribute("mm", "mm", "Millimeter")]
        [EvdaniaMetaDataAttribute("KanteProfilDO_Geometrie2", 0, true, true, false, false, false, -1, true)]
        public override double? Geometrie2MM
        {
            get { return Geometrie2 * 1000; }
            set { Geometrie2 = value / 1000; }
        }

        /// <summary>
        /// Runs the base handling first, then adds this class's dependencies. ProfiltypSchieber and
        /// Profiltyp are synced with each other, and a change to SchachtOben, Anfangsstellung or
        /// MaximaleHubhoehe re-announces the derived opening widths that depend on it.
        /// </summary>
        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);

            if (property == nameof(ProfiltypSchieber))
                SyncProfiltyp(nameof(ProfiltypSchieber));
            else if (property == nameof(Profiltyp))
                SyncProfiltyp(nameof(Profiltyp));

            if (property == nameof(Anfangsstellung) || property == nameof(SchachtOben))
                NotifyPropertyChanged(nameof(AktOeffnungsweite));

            if (property == nameof(MaximaleHubhoehe) || property == nameof(SchachtOben))
                NotifyPropertyChanged(nameof(MaxOeffnungsweite));
        }

        /// <summary>
        /// Re-entry guard for SyncProfiltyp. It is true only while one side is being written from
        /// the other.
        /// </summary>
        private bool bOnSyncProfiltyp;

        /// <summary>
        /// Maps between the two profile enums in the direction named by property. Kreis and
        /// Rechteck map to each other, and every other value becomes Unbekannt; for example,
        /// Profiltyp Trapez makes ProfiltypSchieber Unbekannt. The guard stops an assignment made
        /// here from syncing straight back.
        /// </summary>
        private void SyncProfiltyp(string property)
        {
            if (bOnSyncProfiltyp)
                return;
            bOnSyncProfiltyp = true;
            if (property.Equals(nameof(ProfiltypSchieber)))
            {
                switch (ProfiltypSchieber)
                {
                    case EProfiltypGS.Kreis:
                        this.Profiltyp = EProfiltyp.Kreis;
                        break;

                    case EProfiltypGS.Rechteck:
                        this.Profiltyp = EProfiltyp.Rechteck;
                        break;

                    default:
                        this.Profiltyp = EProfiltyp.Unbekannt;
                        break;
                }
            }
            else if (property.Equals(nameof(Profiltyp)))
            {
                switch (Profiltyp)
                {
                    case EProfiltyp.Rechteck:
                        this.ProfiltypSchieber = EProfiltypGS.Rechteck;
                        break;

                    case EProfiltyp.Kreis:
                        this.ProfiltypSchieber = EProfiltypGS.Kreis;
                        break;

                    default:
                        this.ProfiltypSchieber = EProfiltypGS.Unbekannt;
                        break;
                }
            }
            bOnSyncProfiltyp = false;
        }

        /// <summary>
        /// Current opening width: Anfangsstellung minus the upper node's Sohlhoehe0, with a missing
        /// Sohlhoehe0 taken as 0. For example, 101.5 and 100.25 give 1.25.
        /// </summary>
        private double? CalcAktOeffnungsweite()
        {
            if (SchachtObenRef == null)
                return null;

            double oeffweite = Anfangsstellung - SchachtObenRef.Sohlhoehe0.GetValueOrDefault();
            return Math.Round(oeffweite, 3);
        }

        /// <summary>
        /// Maximum opening width: MaximaleHubhoehe minus the upper node's Sohlhoehe0, rounded to
        /// three decimals. For example, 102.0 and 100.25 give 1.75.
        /// </summary>
        private double? CalcMaxOeffnungsweite()
        {
            if (SchachtObenRef == null)
                return null;

            double oeffweite = MaximaleHubhoehe - SchachtObenRef.Sohlhoehe0.GetValueOrDefault();
            return Math.Round(oeffweite, 3);
        }

        /// <summary>
        /// Public access to the same calculation the AktOeffnungsweite property uses.
        /// </summary>
        public double? GetAktOeffnungsweite()
        {
            return CalcAktOeffnungsweite();
        }

        /// <summary>
        /// Public access to the same calculation the MaxOeffnungsweite property uses.
        /// </summary>
        public double? GetMaxOeffnungsweite()
        {
            return CalcMaxOeffnungsweite();
        }

        /// <summary>
        /// Checks the integer value of Typ against the EGrundSeitenauslass enum, not against
        /// ESchieber.
        /// </summary>
        private bool CheckTyp()
        {
            if (!Enum.IsDefined(typeof(EGrundSeitenauslass), (int)Typ))
                return false;

            return true;
        }

        /// <summary>
        /// Fails when the upper node's Sohlhoehe is at or above MaximaleHubhoehe; equal heights,
        /// such as 100.0 and 100.0, also fail. Without an upper node it passes.
        /// </summary>
        private bool CheckHubhohe()
        {
            if (((SchachtObenRef != null) && (SchachtObenRef.Sohlhoehe >= MaximaleHubhoehe)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Both node bottoms must agree to two decimals. 100.004 against 100.0 rounds to 0.00 and
        /// passes, while 100.01 against 100.0 fails. It passes if either node is missing.
        /// </summary>
        private bool CheckSohlhoehen()
        {
            if (((SchachtObenRef != null) && (SchachtUntenRef != null)) && (Math.Round(SchachtObenRef.Sohlhoehe - SchachtUntenRef.Sohlhoehe, 2) != 0))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Anfangsstellung must not lie below the upper node's Sohlhoehe; equality passes, and so
        /// does a missing node.
        /// </summary>
        private bool CheckAnfangsstellung()
        {
            if (((SchachtObenRef != null)))
            {
                if (SchachtObenRef.Sohlhoehe > Anfangsstellung)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Anfangsstellung may equal MaximaleHubhoehe but must not exceed it; this needs no node
        /// reference.
        /// </summary>
        private bool CheckAnfangstHubhoehe()
        {
            if (MaximaleHubhoehe < Anfangsstellung)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares against the lid height when the upper node is a SchachtDO and against its
        /// ground height otherwise. It fails only when that height is below MaximaleHubhoehe.
        /// </summary>
        private bool CheckHubhoeheUeberGOK()
        {
            if (SchachtObenRef != null)
            {
                double gelaendehoehe = SchachtObenRef is SchachtDO ? ((SchachtDO)SchachtObenRef).Deckelhoehe : SchachtObenRef.Gelaendehoehe;
                if (gelaendehoehe < MaximaleHubhoehe)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Rewrites messages of failed base profile rules into readable texts with the millimetre
        /// value. Messages that match neither branch keep what the base call set.
        /// </summary>
        public override void ValidationFailed(ValidateResult result)
        {
            base.ValidationFailed(result);
            // Matched on the literal condition text the failing check reports. A fatal result gets
            // the negative-height text, and any other severity gets the range warning.
            if (result.Message == "Me.CheckGeometrie1Negativ()" || result.Message == "Me.CheckGeometrie1Range()")
            {
                if (result.Typ == ValidationType.Fatal)
                    result.Message = string.Format(Evdania.Extran.Data.DataObjects.Properties.Resources.FehlerProfilhoeheNegativ, this.Geometrie1MM);
                else
                    result.Message = string.Format(Evdania.Extran.Data.DataObjects.Properties.Resources.WarnungProfilhoeheBereich, this.Geometrie1MM);
            }

            else if ((result.HashCodePart == ("ruleKanteProfilGeometrie2".GetHashCode()) && (result.Check is CheckDouble) && (result.Typ == ValidationType.Fatal)))
            {
                if (this.Profiltyp == EProfiltyp.Trapez)
                {
                    result.Message = string.Format(Evdania.Extran.Data.DataObjects.Properties.Resources.FehlerRauheitNegativ, this.Geometrie2MM);
                }
                else
                {
                    result.Message = string.Format(Evdania.Extran.Data.DataObjects.Properties.Resources.FehlerProfilbreiteNegativ, this.Geometrie2MM);
                }
            }
        }

        /// <summary>
        /// SetzWerte must run before the base export so that the written bottom heights come from
        /// the referenced nodes.
        /// </summary>
        public override void ExportToResultDB(DirectDatabase db)
        {
            SetzWerte();
            base.ExportToResultDB(db);
        }

        /// <summary>
        /// The same node-height refresh as the result export, applied before the model write.
        /// </summary>
        public override void ExportToModelDB(DirectDatabase db)
        {
            SetzWerte();
            base.ExportToModelDB(db);
        }

        /// <summary>
        /// Overwrites SohlhoeheOben and SohlhoeheUnten from the referenced nodes. A missing
        /// reference leaves the stored value unchanged.
        /// </summary>
        private void SetzWerte()
        {
            if (SchachtObenRef != null)
            {
                SohlhoeheOben = SchachtObenRef.Sohlhoehe;
            }
            if (SchachtUntenRef != null)
            {
                SohlhoeheUnten = SchachtUntenRef.Sohlhoehe;
            }
        }
		
        /// <summary>
        /// Returns a display string for a map label key. Five keys have fixed sources. Any other
        /// key is treated as a public property name and read by reflection, so "Auslassbeiwert"
        /// yields its ToString text. An unknown name or a null value gives an empty string.
        /// </summary>
        public override string GetGipsProperty(string content)
        {
            string result = "";
            switch (content)
            {
                case "name":
                    result = Name;
                    break;
                case "kommentar":
                    result = Kommentar;
                    break;
                case "profiltyp":
                    result = KanteProfilDO.ProfilKuerzel(this.Profiltyp, false);
                    break;
                case "zt1":
                    result = Zusatztext1forMap;
                    break;
                case "zt2":
                    result = Zusatztext2forMap;
                    break;
                default:
                    PropertyInfo propinfo = GetType().GetProperty(content);
                    if (propinfo != null)
                    {
                        result = propinfo.GetValue(this, null)?.ToString() ?? "";
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Fails when any referenced object is a MessdatenDO marked as controlling this element
        /// while Verfahrgeschwindigkeit is 0 or below. For example, one controlling series with
        /// speed 0 fails, and the same series with 0.01 passes.
        /// </summary>
        public bool CheckVverfahrIfMessdatenSteuerung()
        {
            IEnumerable<IBusinessEntity> messdaten = ListRefs.Where(r => r is MessdatenDO && ((MessdatenDO)r).MessdatenSteuernElement);
            if (messdaten.Any() && this.Verfahrgeschwindigkeit <= 0)
                return false;
            return true;
        }

        /// <summary>
        /// Applies only to rectangular gates. A width below 0.001 m, which is under 1 mm in
        /// Geometrie2MM, fails; a missing width passes.
        /// </summary>
        public bool CheckSchieberbreite()
        {
            if (ProfiltypSchieber != EProfiltypGS.Rechteck)
                return true;

            if (Geometrie2.HasValue)
            {
                if (Geometrie2.Value < 0.001)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Only a NetTopologySuite LineString is accepted as the source geometry.
        /// </summary>
        public override bool CanBeCreatedFrom(Type geometryType)
        {
            if (geometryType == typeof(LineString))
                return true;

            return false;
        }

        /// <summary>
        /// Maps ProfiltypSchieber to Profiltyp for the base class; every other name goes to the
        /// base mapping.
        /// </summary>
        protected override string GetOriginalProperty(string property)
        {
            if (property == nameof(ProfiltypSchieber))
                return nameof(Profiltyp);

            return base.GetOriginalProperty(property);
        }

        /// <summary>
        /// Builds all rules once per type. Each lambda refers back to its own static field, which
        /// works because the lambda runs only later, after the assignment has completed. The name
        /// hashes passed here are the ids that ValidateResult.HashCodePart is compared with.
        /// </summary>
        static SchieberDO()
        {
            ruleSchieberAuslassbeiwert = new ValidationRule<SchieberDO>(entity => ruleSchieberAuslassbeiwert.Validate(entity, entity.Auslassbeiwert), new CheckElement[1]
            {
                new CheckDouble {
                    Lower = 0,
                    Upper = 1,
                    IncludeBoundaries = false,
                    Typ = ValidationType.Fatal,
                }
            }, "ruleSchieberAuslassbeiwert".GetHashCode(), "Auslassbeiwert");
            // Only a lower bound of 0, with the boundary included. The nullable value goes to
            // Validate as it is.
            ruleSchieberOeffnungszeit = new ValidationRule<SchieberDO>(entity => ruleSchieberOeffnungszeit.Validate(entity, entity.Oeffnungszeit), new CheckElement[1]
            {
                new CheckDouble {
                    Lower = 0,
                    IncludeBoundaries = true,
                    Typ = ValidationType.Fatal,
                }
            }, "ruleSchieberOeffnungszeit".GetHashCode(), "Oeffnungszeit");
            // A single warning-level check that delegates to CheckSchieberbreite, so an invalid
            // width is reported without being fatal.
            ruleSchieberProfiltypSchieber = new ValidationRule<SchieberDO>(entity => ruleSchieberProfiltypSchieber.Validate(entity, entity.ProfiltypSchieber), new CheckElement[1]
            {
                 new CheckCondition<SchieberDO> {
                    Condition = Me => Me.CheckSchieberbreite(),
                    Message = EvdaniaObjektDO.GetResourceString("SchieberDO_ProfiltypSchieber_ConditionValidator1"),
                    Typ = ValidationType.Warning
                }
            }, "ruleSchieberProfiltypSchieber".GetHashCode(), "ProfiltypSchieber");
            // Two fatal conditions on the same value: above the upper node's bottom, and not above
            // its ground or lid height.
            ruleSchieberMaximaleHubhoehe = new ValidationRule<SchieberDO>(entity => ruleSchieberMaximaleHubhoehe.Validate(entity, entity.MaximaleHubhoehe), new CheckElement[2]
            {
                new CheckCondition<SchieberDO> {
                    Condition = Me => Me.CheckHubhohe(),
                    Message = EvdaniaObjektDO.GetResourceString("SchieberDO_MaximaleHubhoehe_ConditionValidator1"),
                    Typ = ValidationType.Fatal,
                    Category="Extran"
                },
                new CheckCondition<SchieberDO> {
                    Condition = Me => Me.CheckHubhoeheUeberGOK(),
                    Message = EvdaniaObjektDO.GetResourceString("SchieberDO_MaximaleHubhoehe_ConditionValidator2"),
                    Typ = ValidationType.Fatal,
                    Category="Extran"
                }
            }, "ruleSchieberMaximaleHubhoehe".GetHashCode(), "MaximaleHubhoehe");
            // The numeric lower bound and the measurement-control condition both apply; either one
            // failing is fatal.
            ruleSchieberVerfahrgeschwindigkeit = new ValidationRule<SchieberDO>(entity => ruleSchieberVerfahrgeschwindigkeit.Validate(entity, entity.Verfahrgeschwindigkeit), new CheckElement[2]
            {
                new CheckDouble {
                    Lower = 0,
                    IncludeBoundaries = true,
                    Typ = ValidationType.Fatal
                },
                new CheckCondition<SchieberDO> {
                    Condition = Me => Me.CheckVverfahrIfMessdatenSteuerung(),
                    Message = EvdaniaObjektDO.GetResourceString("SchieberDO_Verfahrgeschwindigkeit_ConditionValidator1"),
                    Typ = ValidationType.Fatal,
                    Category="EXTRAN"
                }
            }, "ruleSchieberVerfahrgeschwindigkeit".GetHashCode(), "Verfahrgeschwindigkeit");
            // Anfangsstellung must lie between the upper node's bottom and MaximaleHubhoehe, each
            // side checked by its own fatal condition.
            ruleSchieberAnfangsstellung = new ValidationRule<SchieberDO>(entity => ruleSchieberAnfangsstellung.Validate(entity, entity.Anfangsstellung), new CheckElement[2]
            {
                new CheckCondition<SchieberDO> {
                    Condition = Me => Me.CheckAnfangsstellung(),
                    Message = EvdaniaObjektDO.GetResourceString("SchieberDO_Anfangsstellung_ConditionValidator1"),
                    Typ = ValidationType.Fatal,
                    Category="Extran"
                },
                new CheckCondition<SchieberDO> {
                    Condition = Me => Me.CheckAnfangstHubhoehe(),
                    Message = EvdaniaObjektDO.GetResourceString("SchieberDO_Anfangsstellung_ConditionValidator2"),
                    Typ = ValidationType.Fatal,
                    Category="Extran"
                }
            }, "ruleSchieberAnfangsstellung".GetHashCode(), "Anfangsstellung");
            // Class-level rule validated against Name. The bottom-height match is fatal, while
            // CheckSteuerungMessdaten from the base class only yields an informational result.
            ruleSchieber = new ValidationRule<SchieberDO>(entity => ruleSchieber.Validate(entity, entity.Name), new CheckElement[2]
            {
                new CheckCondition<SchieberDO>
                {
                    Condition = Me => Me.CheckSohlhoehen(),
                    Message = EvdaniaObjektDO.GetResourceString("SchieberDO_CV_ConditionClassValidator2"),
                    Typ = ValidationType.Fatal,
                    Category="Extran"
                },
                new CheckCondition<SchieberDO>
                {
                    Condition = Me => Me.CheckSteuerungMessdaten(),
                    Message = EvdaniaObjektDO.GetResourceString("SchieberDO_CV_ConditionClassValidator1"),
                    Typ = ValidationType.Information,
                    Category="EXTRAN"
                }
            }, "ruleSchieber".GetHashCode(), "");
        }
    }
}
