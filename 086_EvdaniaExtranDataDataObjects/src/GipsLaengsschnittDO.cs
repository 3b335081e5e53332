/*
 * Keeps a persistable data object made of display flags, an optional reference height, a
 * background-definition string with two offsets, a node/edge path and a dictionary of numbered run
 * entries. It also carries the database and validation code for them. Each field-backed setter
 * marks the object modified and raises change notifications only when the value differs, and
 * Copy2Old and CopyFromOld snapshot and restore those fields. ExecuteDbCommand fills a prepared
 * command from the properties, picking a result or a master-data parameter set by attribute type.
 * The path travels separately through ExportPfadToDB and FillPfadFromDB as one row per link plus a
 * closing row. Run entries are created lazily by UpdateRechenlauf or the slot properties, pruned
 * of nameless entries before use, and saved or loaded through GipsRechenlaufDO alongside the model
 * export.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;

using Evdania.Extran.Database;
using Evdania.Business.Framework;
using Evdania.Basestructures.Enums;

namespace Evdania.Extran.Data.DataObjects
{
    #region Deklaration DO
    /// <summary>
    /// Both the result schema and the master-data schema are mapped for this class: ResultOutput
    /// and ModelOutput below both return true, and ResultTable returns the same table name that the
    /// class attributes give.
    /// </summary>
    [Serializable]
    [System.ComponentModel.Description("")]
    [ResultOutput("GipsLaengsschnitt")]
    [DBModel("GipsLaengsschnitt")]
    public class GipsLaengsschnittDO : EvdaniaObjektDO
    {
        #region Properties
        #region StartOfPositioning
///<summary> 
///IONAME: StartOfPositioning 
///</summary> 
        protected double m_StartOfPositioning;
        /// <summary>
        /// Snapshot of m_StartOfPositioning, written by Copy2Old and put back through the public
        /// setter by CopyFromOld; every field-backed property below keeps the same pair of current
        /// and Old fields.
        /// </summary>
        protected double m_StartOfPositioningOld;
        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_StartOfPositioning", Index=-1, NoFromClone = false, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = true)]
        public double StartOfPositioning
        {
            get { return m_StartOfPositioning;}
            set
            {
        bool property_changed = false;
        // Equality gates everything: assigning the current value neither calls SetModified nor
        // raises any notification, so repeated writes of the same value leave the modified state
        // and listeners untouched.
        if (value != m_StartOfPositioning)
        {
          	SetModified();
        	m_StartOfPositioning = value;
        	property_changed = true;
        }
            // The three notifications fire in a fixed order, Started, Changed, Finished, all after
            // the new value is stored, so a listener on any of them already reads the new value.
            if (property_changed) NotifyPropertyChangedStarted("StartOfPositioning");
            
            if (property_changed) { NotifyPropertyChanged("StartOfPositioning"); }
            if (property_changed) NotifyPropertyChangedFinished("StartOfPositioning");
            }
        }
        #endregion
#region UseReferenzHeight
///<summary> 
///IONAME: UseReferenzHeight 
///</summary> 
        protected bool m_UseReferenzHeight;
        protected bool m_UseReferenzHeightOld;
        [ResultOutput("bool")]
        [DBModel("bool")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_UseReferenzHeight", Index=-1, NoFromClone = false, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = true)]
        public bool UseReferenzHeight
        {
            get { return m_UseReferenzHeight;}
            set
            {
        // Changing this flag does not run ruleGipsLaengsschnittReferenceHeight; the warning that
        // depends on it (flag set but no ReferenceHeight) is re-evaluated only when
        // ReferenceHeight is assigned or Validate runs.
        bool property_changed = false;
        if (value != m_UseReferenzHeight)
        {
          	SetModified();
        	m_UseReferenzHeight = value;
        	property_changed = true;
        }
            if (property_changed) NotifyPropertyChangedStarted("UseReferenzHeight");
            
            if (property_changed) { NotifyPropertyChanged("UseReferenzHeight"); }
            if (property_changed) NotifyPropertyChangedFinished("UseReferenzHeight");
            }
        }
        #endregion
#region ReferenceHeight
///<summary> 
///IONAME: ReferenceHeight 
///</summary> 
        protected double? m_ReferenceHeight;
        /// <summary>
        /// Null means no reference height is set; CopyFromOld can restore a null snapshot through
        /// the setter.
        /// </summary>
        protected double? m_ReferenceHeightOld;
        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_ReferenceHeight", Index=-1, NoFromClone = true, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = true)]
        public double? ReferenceHeight
        {
            get { return m_ReferenceHeight;}
            set
            {
        bool property_changed = false;
        // Lifted nullable comparison: null against null counts as equal, so clearing an already
        // empty height raises nothing, while null against 0.0 counts as a change.
        if (value != m_ReferenceHeight)
        {
          	SetModified();
        	m_ReferenceHeight = value;
        	property_changed = true;
        }
            if (property_changed) NotifyPropertyChangedStarted("ReferenceHeight");
            
            	// Unlike the change steps around it, the rule check runs on every assignment, even
            	// an unchanged one, and before the Changed notification; the setter does not use
            	// the returned flag.
            	ruleGipsLaengsschnittReferenceHeight.IsValid(this);
            if (property_changed) { NotifyPropertyChanged("ReferenceHeight"); }
            if (property_changed) NotifyPropertyChangedFinished("ReferenceHeight");
            }
        }
            ///<summary> 
            ///IONAME: GipsLaengsschnittDO_ReferenceHeight_ConditionValidator1 
            ///</summary> 
        public static ValidationRule<GipsLaengsschnittDO> ruleGipsLaengsschnittReferenceHeight = new ValidationRule<GipsLaengsschnittDO>(
            entity => ruleGipsLaengsschnittReferenceHeight.Validate(entity, entity.ReferenceHeight),
            new CheckElement[]
            {
                new CheckCondition<GipsLaengsschnittDO> { Condition = Me => !Me.UseReferenzHeight || Me.ReferenceHeight.HasValue, Message = (EvdaniaObjektDO.GetResourceString("GipsLaengsschnittDO_ReferenceHeight_ConditionValidator1")) ,Typ = ValidationType.Warning},
            },
            "ruleGipsLaengsschnittReferenceHeight".GetHashCode(),
            "ReferenceHeight"
        );
        #endregion
#region ShowProfileCaption
///<summary> 
///IONAME: ShowProfileCaption 
///</summary> 
        protected bool m_ShowProfileCaption;
        /// <summary>
        /// Snapshot of m_ShowProfileCaption for Copy2Old and CopyFromOld.
        /// </summary>
        protected bool m_ShowProfileCaptionOld;
        [ResultOutput("bool")]
        [DBModel("bool")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_ShowProfileCaption", Index=-1, NoFromClone = false, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = true)]
        public bool ShowProfileCaption
        {
            get { return m_ShowProfileCaption;}
            set
            {
        bool property_changed = false;
        if (value != m_ShowProfileCaption)
        {
          	SetModified();
        	m_ShowProfileCaption = value;
        	property_changed = true;
        }
            if (property_changed) NotifyPropertyChangedStarted("ShowProfileCaption");
            
            if (property_changed) { NotifyPropertyChanged("ShowProfileCaption"); }
            if (property_changed) NotifyPropertyChangedFinished("ShowProfileCaption");
            }
        }
        #endregion
#region ShowComputingCaption
///<summary> 
///IONAME: ShowComputingCaption 
///</summary> 
        protected bool m_ShowComputingCaption;
        protected bool m_ShowComputingCaptionOld;
        [ResultOutput("bool")]
        [DBModel("bool")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_ShowComputingCaption", Index=-1, NoFromClone = false, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = true)]
        public bool ShowComputingCaption
        {
            get { return m_ShowComputingCaption;}
            set
            {
        bool property_changed = false;
        // Same gate as the other setters: only a real change to ShowComputingCaption calls
        // SetModified and notifies.
        if (value != m_ShowComputingCaption)
        {
          	SetModified();
        	m_ShowComputingCaption = value;
        	property_changed = true;
        }
            if (property_changed) NotifyPropertyChangedStarted("ShowComputingCaption");
            
            if (property_changed) { NotifyPropertyChanged("ShowComputingCaption"); }
            if (property_changed) NotifyPropertyChangedFinished("ShowComputingCaption");
            }
        }
        #endregion
#region ConnectHeights
///<summary> 
///IONAME: ConnectHeights 
///</summary> 
        protected bool m_ConnectHeights;
        protected bool m_ConnectHeightsOld;
        [ResultOutput("bool")]
        [DBModel("bool")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_ConnectHeights", Index=-1, NoFromClone = false, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = true)]
        public bool ConnectHeights
        {
            get { return m_ConnectHeights;}
            set
            {
        bool property_changed = false;
        // Same gate as the other setters: only a real change to ConnectHeights calls SetModified
        // and notifies.
        if (value != m_ConnectHeights)
        {
          	SetModified();
        	m_ConnectHeights = value;
        	property_changed = true;
        }
            if (property_changed) NotifyPropertyChangedStarted("ConnectHeights");
            
            if (property_changed) { NotifyPropertyChanged("ConnectHeights"); }
            if (property_changed) NotifyPropertyChangedFinished("ConnectHeights");
            }
        }
        #endregion
#region ShowCrossings
///<summary> 
///IONAME: ShowCrossings 
///</summary> 
        protected bool m_ShowCrossings;
        protected bool m_ShowCrossingsOld;
        [ResultOutput("bool")]
        [DBModel("bool")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_ShowCrossings", Index=-1, NoFromClone = false, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = true)]
        public bool ShowCrossings
        {
            get { return m_ShowCrossings;}
            set
            {
        bool property_changed = false;
        // Same gate as the other setters: only a real change to ShowCrossings calls SetModified
        // and notifies.
        if (value != m_ShowCrossings)
        {
          	SetModified();
        	m_ShowCrossings = value;
        	property_changed = true;
        }
            if (property_changed) NotifyPropertyChangedStarted("ShowCrossings");
            
            if (property_changed) { NotifyPropertyChanged("ShowCrossings"); }
            if (property_changed) NotifyPropertyChangedFinished("ShowCrossings");
            }
        }
        #endregion
#region ShowConnections
///<summary> 
///IONAME: ShowConnections 
///</summary> 
        protected bool m_ShowConnections;
        protected bool m_ShowConnectionsOld;
        [ResultOutput("bool")]
        [DBModel("bool")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_ShowConnections", Index=-1, NoFromClone = false, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = true)]
        public bool ShowConnections
        {
            get { return m_ShowConnections;}
            set
            {
        bool property_changed = false;
        // Same gate as the other setters: only a real change to ShowConnections calls SetModified
        // and notifies.
        if (value != m_ShowConnections)
        {
          	SetModified();
        	m_ShowConnections = value;
        	property_changed = true;
        }
            if (property_changed) NotifyPropertyChangedStarted("ShowConnections");
            
            if (property_changed) { NotifyPropertyChanged("ShowConnections"); }
            if (property_changed) NotifyPropertyChangedFinished("ShowConnections");
            }
        }
        #endregion
#region UseMaximum
///<summary> 
///IONAME: UseMaximum 
///</summary> 
        protected bool m_UseMaximum = true;
        /// <summary>
        /// UseMaximum starts true while its snapshot starts false, so calling CopyFromOld before
        /// any Copy2Old sets UseMaximum to false and marks the object modified.
        /// </summary>
        protected bool m_UseMaximumOld = false;
        /// <summary>
        /// Maximalwert aus allen Rechläufen benutzen
        /// </summary> 
        [ResultOutput("bool")]
        [DBModel("bool")]
        [System.ComponentModel.Description("Maximalwert aus allen Rechläufen benutzen")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_UseMaximum", Index=-1, NoFromClone = false, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = true)]
        public bool UseMaximum
        {
            get { return m_UseMaximum;}
            set
            {
        bool property_changed = false;
        if (value != m_UseMaximum)
        {
          	SetModified();
        	m_UseMaximum = value;
        	property_changed = true;
        }
            if (property_changed) NotifyPropertyChangedStarted("UseMaximum");
            
            if (property_changed) { NotifyPropertyChanged("UseMaximum"); }
            if (property_changed) NotifyPropertyChangedFinished("UseMaximum");
            }
        }
        #endregion
#region HintergrundLSDefinition
///<summary> 
///IONAME: HintergrundLSDefinition 
///</summary> 
        protected string m_HintergrundLSDefinition;
        /// <summary>
        /// Snapshot of the background definition; HasBackgroundLS has no snapshot because it is
        /// always derived from this value.
        /// </summary>
        protected string m_HintergrundLSDefinitionOld;
        [ResultOutput("string")]
        [DBModel("string")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_HintergrundLSDefinition", Index=-1, NoFromClone = true, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = false)]
        public string HintergrundLSDefinition
        {
            get { return m_HintergrundLSDefinition;}
            set
            {
        bool property_changed = false;
        // Plain string inequality: null and an empty string count as different, so switching
        // between them raises notifications although HasBackgroundLS is false for both.
        if (value != m_HintergrundLSDefinition)
        {
          	SetModified();
        	m_HintergrundLSDefinition = value;
        	property_changed = true;
        }
            if (property_changed) NotifyPropertyChangedStarted("HintergrundLSDefinition");
            
            if (property_changed) { NotifyPropertyChanged("HintergrundLSDefinition"); }
            if (property_changed) NotifyPropertyChangedFinished("HintergrundLSDefinition");
            }
        }
        #endregion
#region HintergrundLSOffsetLinks
///<summary> 
///IONAME: HintergrundLSOffsetLinks 
///</summary> 
        protected double? m_HintergrundLSOffsetLinks;
        /// <summary>
        /// Snapshot of the left offset; both offsets are nullable and carry no range check, null
        /// meaning unset.
        /// </summary>
        protected double? m_HintergrundLSOffsetLinksOld;
        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_HintergrundLSOffsetLinks", Index=-1, NoFromClone = true, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = false)]
        public double? HintergrundLSOffsetLinks
        {
            get { return m_HintergrundLSOffsetLinks;}
            set
            {
        bool property_changed = false;
        // A change from null to a number, or back, counts as a change here, like any differing
        // value.
        if (value != m_HintergrundLSOffsetLinks)
        {
          	SetModified();
        	m_HintergrundLSOffsetLinks = value;
        	property_changed = true;
        }
            if (property_changed) NotifyPropertyChangedStarted("HintergrundLSOffsetLinks");
            
            if (property_changed) { NotifyPropertyChanged("HintergrundLSOffsetLinks"); }
            if (property_changed) NotifyPropertyChangedFinished("HintergrundLSOffsetLinks");
            }
        }
        #endregion
#region HintergrundLSOffsetRechts
///<summary> 
///IONAME: HintergrundLSOffsetRechts 
///</summary> 
        protected double? m_HintergrundLSOffsetRechts;
        protected double? m_HintergrundLSOffsetRechtsOld;
        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_HintergrundLSOffsetRechts", Index=-1, NoFromClone = true, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = false)]
        public double? HintergrundLSOffsetRechts
        {
            get { return m_HintergrundLSOffsetRechts;}
            set
            {
        bool property_changed = false;
        // Same gate as the left offset: nullable comparison, and notifications only on a real
        // change.
        if (value != m_HintergrundLSOffsetRechts)
        {
          	SetModified();
        	m_HintergrundLSOffsetRechts = value;
        	property_changed = true;
        }
            if (property_changed) NotifyPropertyChangedStarted("HintergrundLSOffsetRechts");
            
            if (property_changed) { NotifyPropertyChanged("HintergrundLSOffsetRechts"); }
            if (property_changed) NotifyPropertyChangedFinished("HintergrundLSOffsetRechts");
            }
        }
        #endregion
#region HgLSDrawVollLaenge
///<summary> 
///IONAME: HgLSDrawVollLaenge 
///</summary> 
        protected bool m_HgLSDrawVollLaenge = true;
        /// <summary>
        /// HgLSDrawVollLaenge starts true but its snapshot field starts at the bool default false,
        /// so restoring before any snapshot turns the flag off.
        /// </summary>
        protected bool m_HgLSDrawVollLaengeOld;
        /// <summary>
        /// Hintergrundstrang in voller Länge darstellen (keine Skalierung)
        /// </summary> 
        [ResultOutput("bool")]
        [DBModel("bool")]
        [System.ComponentModel.Description("Hintergrundstrang in voller Länge darstellen (keine Skalierung)")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_HgLSDrawVollLaenge", Index=-1, NoFromClone = false, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = false)]
        public bool HgLSDrawVollLaenge
        {
            get { return m_HgLSDrawVollLaenge;}
            set
            {
        bool property_changed = false;
        if (value != m_HgLSDrawVollLaenge)
        {
          	SetModified();
        	m_HgLSDrawVollLaenge = value;
        	property_changed = true;
        }
            if (property_changed) NotifyPropertyChangedStarted("HgLSDrawVollLaenge");
            
            if (property_changed) { NotifyPropertyChanged("HgLSDrawVollLaenge"); }
            if (property_changed) NotifyPropertyChangedFinished("HgLSDrawVollLaenge");
            }
        }
        #endregion
#region HasBackgroundLS
        /// <summary>
        /// Computed on each read from HintergrundLSDefinition, with no backing field, snapshot or
        /// setter; it is written to the result database only, in ExecuteDbCommandResult.
        /// </summary>
        [ResultOutput("bool")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_HasBackgroundLS", Index=-1, NoFromClone = false, ReadOnly = true, NotMandatory = true, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = false)]
        public bool HasBackgroundLS
        {
            get { return CalcHasBackgroundLS(); }
        }
        #endregion
        #endregion Properties

        #region Allgemeine Methoden

        #region IBaseModelDO-Interface Implementierungen

        /// <summary>
        /// Methode zur Angabe der Konstante für die Kontext-Sensitve Hilfe.
        /// </summary>
        /// <returns>0</returns>
        public override int GetHelpId()
        {
            // No help topic is assigned; 0 is returned unconditionally.
            return 0;
        }

        /// <summary>
        /// Gibt einen Hinweis über die Relevanz der Klasse im Ergebnisschema (v.a. für den GIPS-Viewer)
        /// </summary>
        protected override bool ResultOutput
        {
            get { return true; }
        }

        /// <summary>
        /// Gibt die Ergebnis-Tabelle an.
        /// </summary>
        protected override string ResultTable
        {
            // Same table name as the class's ResultOutput and DBModel attributes.
            get { return "GipsLaengsschnitt"; }
        }

        /// <summary>
        /// Fills the result-database command from the current property values, including the
        /// computed HasBackgroundLS that the master-data variant leaves out, and then executes it
        /// at once.
        /// </summary>
        private void ExecuteDbCommandResult(DbCommand command)
        {
          command.Parameters["@StartOfPositioning"].Value = StartOfPositioning;
        command.Parameters["@UseReferenzHeight"].Value = UseReferenzHeight;
        command.Parameters["@ReferenceHeight"].Value = ReferenceHeight;
        command.Parameters["@ShowProfileCaption"].Value = ShowProfileCaption;
        command.Parameters["@ShowComputingCaption"].Value = ShowComputingCaption;
        command.Parameters["@ConnectHeights"].Value = ConnectHeights;
        command.Parameters["@ShowCrossings"].Value = ShowCrossings;
        command.Parameters["@ShowConnections"].Value = ShowConnections;
        command.Parameters["@UseMaximum"].Value = UseMaximum;
        command.Parameters["@HintergrundLSDefinition"].Value = HintergrundLSDefinition;
        command.Parameters["@HintergrundLSOffsetLinks"].Value = HintergrundLSOffsetLinks;
        command.Parameters["@HintergrundLSOffsetRechts"].Value = HintergrundLSOffsetRechts;
        command.Parameters["@HgLSDrawVollLaenge"].Value = HgLSDrawVollLaenge;
        // HasBackgroundLS is recomputed at this point from HintergrundLSDefinition, so the stored
        // flag agrees with the definition written a few lines above.
        command.Parameters["@HasBackgroundLS"].Value = HasBackgroundLS;
        command.Parameters["@Name"].Value = Name;
          command.Parameters["@Id"].Value = this.Id;
        command.Parameters["@Kommentar"].Value = Kommentar;
            // LastModified is converted through EvdaniaDateTimeConverter.ToDbObject together with
            // the command, rather than being assigned directly like the other values.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id is set only when the command declares it, so the same method also
            // serves commands that do not have that parameter.
            if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = this.Id;
            command.ExecuteNonQuery();
        }
    
        /// <summary>
        /// Gibt einen Hinweis über die Relevanz der Klasse im Stammdatenschema
        /// </summary>
        protected override bool ModelOutput
        {
            get { return true; }
        }

        private void ExecuteDbCommandStamm(DbCommand command)
        {
          command.Parameters["@StartOfPositioning"].Value = StartOfPositioning;
        command.Parameters["@UseReferenzHeight"].Value = UseReferenzHeight;
        command.Parameters["@ReferenceHeight"].Value = ReferenceHeight;
        command.Parameters["@ShowProfileCaption"].Value = ShowProfileCaption;
        command.Parameters["@ShowComputingCaption"].Value = ShowComputingCaption;
        command.Parameters["@ConnectHeights"].Value = ConnectHeights;
        command.Parameters["@ShowCrossings"].Value = ShowCrossings;
        command.Parameters["@ShowConnections"].Value = ShowConnections;
        command.Parameters["@UseMaximum"].Value = UseMaximum;
        command.Parameters["@HintergrundLSDefinition"].Value = HintergrundLSDefinition;
        command.Parameters["@HintergrundLSOffsetLinks"].Value = HintergrundLSOffsetLinks;
        command.Parameters["@HintergrundLSOffsetRechts"].Value = HintergrundLSOffsetRechts;
        command.Parameters["@HgLSDrawVollLaenge"].Value = HgLSDrawVollLaenge;
        command.Parameters["@Name"].Value = Name;
          command.Parameters["@Id"].Value = this.Id;
        command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // Same optional @Original_Id handling as the result variant, which lets either kind of
            // command pass through.
            if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = this.Id;
            command.ExecuteNonQuery();
        }
    
    
        /// <summary>
        /// Kopiert die aktuellen Werte in die Old-Felder
        /// </summary>
        protected override void Copy2Old()
        {
                  // Field-to-field copies bypass the setters, so taking a snapshot neither marks
                  // the object modified nor raises notifications; the Name and Kommentar snapshots
                  // live in the base fields m_NameOld and m_KommentarOld.
                  m_StartOfPositioningOld = m_StartOfPositioning;
        m_UseReferenzHeightOld = m_UseReferenzHeight;
        m_ReferenceHeightOld = m_ReferenceHeight;
        m_ShowProfileCaptionOld = m_ShowProfileCaption;
        m_ShowComputingCaptionOld = m_ShowComputingCaption;
        m_ConnectHeightsOld = m_ConnectHeights;
        m_ShowCrossingsOld = m_ShowCrossings;
        m_ShowConnectionsOld = m_ShowConnections;
        m_UseMaximumOld = m_UseMaximum;
        m_HintergrundLSDefinitionOld = m_HintergrundLSDefinition;
        m_HintergrundLSOffsetLinksOld = m_HintergrundLSOffsetLinks;
        m_HintergrundLSOffsetRechtsOld = m_HintergrundLSOffsetRechts;
        m_HgLSDrawVollLaengeOld = m_HgLSDrawVollLaenge;
        m_NameOld = m_Name;m_KommentarOld = m_Kommentar;
        }
    
        /// <summary>
        /// Restores through the public setters, so each value that differs from its snapshot calls
        /// SetModified, raises the full notification triple, and in the case of ReferenceHeight
        /// re-runs its rule. UseReferenzHeight is restored before ReferenceHeight, so that rule
        /// sees the restored flag. Pfad, the run entries and HasBackgroundLS have no snapshot and
        /// stay as they are.
        /// </summary>
        protected override void CopyFromOld()
        {
          StartOfPositioning = m_StartOfPositioningOld;
        UseReferenzHeight = m_UseReferenzHeightOld;
        ReferenceHeight = m_ReferenceHeightOld;
        ShowProfileCaption = m_ShowProfileCaptionOld;
        ShowComputingCaption = m_ShowComputingCaptionOld;
        ConnectHeights = m_ConnectHeightsOld;
        ShowCrossings = m_ShowCrossingsOld;
        ShowConnections = m_ShowConnectionsOld;
        UseMaximum = m_UseMaximumOld;
        HintergrundLSDefinition = m_HintergrundLSDefinitionOld;
        HintergrundLSOffsetLinks = m_HintergrundLSOffsetLinksOld;
        HintergrundLSOffsetRechts = m_HintergrundLSOffsetRechtsOld;
        HgLSDrawVollLaenge = m_HgLSDrawVollLaengeOld;
          Name = m_NameOld;Kommentar = m_KommentarOld;
        }

            /// <summary>
        /// greift in Abhängigkeit der DBAttribut-Klasse unterschiedlich auf DBParameter zu
                /// </summary>
            protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
            {
                // Only ResultOutputAttribute selects the result parameter set; any other type
                // argument falls through to the master-data set.
                bool isResult = typeof (DBAttributeTyp) == typeof (ResultOutputAttribute);
                if (isResult)
                {
          ExecuteDbCommandResult(command);
                }
                else
                {
          ExecuteDbCommandStamm(command);
                }
            }
        #endregion IBaseModelDO-Interface Implementierungen
        #region Validate-Methoden
    /// <summary>
    /// Nicht-statische Validierungsmehtode zur Prüfung der Gültigkeit der DO auf Exportfähigkeit.
    /// Der statische Validator ist "ruleGipsLaengsschnitt"
    /// </summary>
    /// <returns>true wenn das DO den in der DO-Klassendeklaration formulierten Ansprüchen genügt</returns>
    public override bool Validate()
    {
        // Uses &= on bool, which evaluates both operands, so every rule runs and reports even
        // after an earlier one has failed; the result is true only if all pass.
        bool valid = base.Validate();

        // Validate adds the ReferenceHeight rule to the name rule that ValidateClass checks on its
        // own.
        valid &= ruleGipsLaengsschnittReferenceHeight.IsValid(this);
        valid &= ruleGipsLaengsschnitt.IsValid(this);
        
            return valid;
    }

    ///<summary>
    ///ValidationRule: ruleGipsLaengsschnitt
    /// </summary>
    public override bool ValidateClass()
    {
        // Checks the base class rules and the name rule only, not the reference-height rule.
        bool valid = base.ValidateClass();
        valid &= ruleGipsLaengsschnitt.IsValid(this);
        return valid;
    }

        ///<summary> 
        ///IONAME: GipsLaengsschnittDO_CV_ConditionClassValidator1 
        ///</summary> 
        public static ValidationRule<GipsLaengsschnittDO> ruleGipsLaengsschnitt = new ValidationRule<GipsLaengsschnittDO>(
            entity => ruleGipsLaengsschnitt.Validate(entity, entity.Name),
            new CheckElement[]
            {
                new CheckCondition<GipsLaengsschnittDO> { Condition = Me => Me.IsNameAllowed(), Message = (EvdaniaObjektDO.GetResourceString("GipsLaengsschnittDO_CV_ConditionClassValidator1")) ,Typ = ValidationType.Error, Category = "Gips"},
            },
            "ruleGipsLaengsschnitt".GetHashCode(),
            ""
        );

        /// <summary>
        /// True when HintergrundLSDefinition holds at least one character; null and empty both give
        /// false, while whitespace alone gives true.
        /// </summary>
        public bool CalcHasBackgroundLS()
        {
            return !string.IsNullOrEmpty(HintergrundLSDefinition);
        }

        /// <summary>
        /// Returns a whole number strictly below deepestSole and at least 0.0001 below it: 12.35
        /// gives 12, while 12.0 or 12.00005 gives 11. Negative inputs work the same way toward
        /// minus infinity: -3.2 gives -4, and -3.0 also gives -4.
        /// </summary>
        public static double CalcReferenzHeight(double deepestSole)
        {
            double floorValue = Math.Floor(deepestSole);
            // deepestSole minus its floor lies in [0, 1), so this test catches values at or within
            // 0.0001 above a whole number and steps one further down.
            if (Math.Abs(deepestSole - floorValue) < 0.0001) return floorValue - 1;
            return floorValue;
        }

        #endregion
#region CopyMethods

        private GipsFreistellungDO freistellung = new GipsFreistellungDO();

        /// <summary>
        /// Starts with an empty path and no run dictionary; the dictionary is created later by
        /// Rechenlaeufe, UpdateRechenlauf or FillFromDB.
        /// </summary>
        public GipsLaengsschnittDO()
        {
            Pfad = new GipsLaengsschnittPfad();
            dictRechenlaeufe = null;
        }

        /// <summary>
        /// Kopiert ein GipsLaengsschnittDO (lokale Methode, vor allem für das Kopieren der Elemente einer DO-Klasse)
        /// </summary>
        /// <returns>neues GipsLaengsschnittDO</returns>
        public override TEntity Copy<TEntity>()
        {
            // base.Copy creates the copy; if it is not a GipsLaengsschnittDO, default(TEntity) is
            // returned, which is null for reference types.
            TEntity copy = base.Copy<TEntity>();
            GipsLaengsschnittDO copyDO = copy as GipsLaengsschnittDO;
            if (copyDO == null) return default(TEntity);

            // A fresh GipsLaengsschnittPfad is filled and assigned, so the copy does not hold the
            // original's path object; every entry of Pfad.Kantenliste goes to AddLink and every
            // entry of Pfad.Knotenliste to AddNode, in list order.
            GipsLaengsschnittPfad kopiePfad = new GipsLaengsschnittPfad();
            foreach (string knoten in Pfad.Kantenliste)
            {
                kopiePfad.AddLink(knoten);
            }
            foreach (string kante in Pfad.Knotenliste)
            {
                kopiePfad.AddNode(kante);
            }
            copyDO.Pfad = kopiePfad;
            // Reads the raw field through Rechenlauefe, so an original without run entries is not
            // given an empty dictionary. Null values are skipped. Each other entry goes through
            // UpdateRechenlauf on the copy: it is inserted as a new GipsRechenlaufDO with a fresh
            // Id and the copy's Id as ObjectId, or updated in place if the copy already holds that
            // number.
            if (Rechenlauefe != null)
            {
                foreach (KeyValuePair<short, GipsRechenlaufDO> rl in Rechenlauefe.Where(rl => rl.Value != null))
                {
                    copyDO.UpdateRechenlauf(rl.Key, rl.Value.Rechenlauf, rl.Value.Schriftband, rl.Value.GanglinienTyp);
                }
            }

            return copy;
        }

        public override void ExportToModelDB(DirectDatabase db)
        {
            // Order of writes: the base row first, then the path rows keyed by Id, then the run
            // entries.
            base.ExportToModelDB(db);

            ExportPfadToDB(db);
            
            // GipsRechenlaufDO.UpdateDB receives the deleted state and the raw dictionary, which
            // can be null when the object has no run entries.
            GipsRechenlaufDO.UpdateDB(db, Id, IsDeleted(), dictRechenlaeufe);
        }

        public override void ExportToResultDB(DirectDatabase db)
        {
            // The result export writes the base row and the path but not the run entries.
            base.ExportToResultDB(db);
            ExportPfadToDB(db);
        }

        public override void FillFromDB(DirectDatabase db)
        {
            // base.FillFromDB runs first; the path query and GipsRechenlaufDO.ReadFromDB that
            // follow both select by Id.
            base.FillFromDB(db);
            FillPfadFromDB(db);
            // Replaces the whole run dictionary with what was read, dropping any entries held
            // before.
            dictRechenlaeufe = GipsRechenlaufDO.ReadFromDB(db, Id);
        }

        /// <summary>
        /// Rebuilds Pfad from this object's GIPSLAENGSSCHNITTTEIL rows, read in descending NUMMER
        /// order, and reports whether at least one link resulted. The path is cleared up front, so
        /// when there are no rows or the query throws, Pfad stays empty and false is returned.
        /// </summary>
        private bool FillPfadFromDB(DirectDatabase db)
        {
            DbCommand command = null;
            DbDataReader reader = null;
            Pfad.RemoveAllLinks();
            try
            {
                command = db.NewCommand("SELECT NUMMER, KNOTEN, KANTE FROM GIPSLAENGSSCHNITTTEIL WHERE ObjectId = " + Id + " ORDER BY NUMMER DESC");
                reader = command.ExecuteReader();
                if (reader.HasRows)
                {
                    // firstLine marks the highest-numbered row, which carries only the closing
                    // node; from that row only the KNOTEN column is read into zu.
                    bool firstLine = true;
                    string von = "";
                    string kante = "";
                    string zu = "";
                    while (reader.Read())
                    {
                        try
                        {
                            // Für diese Datensätze müssen jeweils zwei neu eingelesen werden.
                            // Und die gesamte Reihenfolge der Verknüpfungen muss verdreht werden.
                            if (firstLine)
                            {
                                zu = reader.GetString(1);
                            }
                            else
                            {
                                // Every later row supplies a start node and the edge leaving it,
                                // from columns 1 and 2.
                                von = reader.GetString(1);
                                kante = reader.GetString(2);
                            }

                            // Datensätze müssen vertauscht werden, damit die Liste richtig aufgebaut wird!
                            if (!firstLine)
                            {
                                // If the rows are (0,A,k1), (1,B,k2), (2,C,''), reading backwards
                                // sets zu=C from row 2, then row 1 calls AddFirstLink(B,k2,C),
                                // then row 0 calls AddLink(true,A,k1). zu is used only for the
                                // first link.
                                if (Pfad.Empty)
                                {
                                    Pfad.AddFirstLink(von, kante, zu);
                                }
                                else
                                {
                                    Pfad.AddLink(true, von , kante);
                                }
                            }
                            // Reached only when the row was read without an exception: if the
                            // first row throws, firstLine stays true and the next row is taken as
                            // the closing node, and a later row that throws is skipped without
                            // adding a link.
                            firstLine = false;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
			{
                // The reader is closed and disposed before the command, on every path including
                // exceptions.
                if (reader != null)
				{
                    reader.Close();
                    reader.Dispose();
				}
                if (command != null)
                {
                    command.Dispose();
                }
			}
            // A lone closing row produces no link, so a stored path without links also returns
            // false.
            return !Pfad.Empty;
        }

        /// <summary>
        /// Replaces this object's stored path. Existing rows are deleted through
        /// GipsLaengsschnittTeilDO.RemoveTeileFromDB; if that reports failure, nothing is written
        /// and false is returned. An empty path counts as success and writes no rows.
        /// </summary>
        private bool ExportPfadToDB(DirectDatabase db)
        {
            const string insert = "gipslaengsschnittteil";

            bool success = false;
            if (GipsLaengsschnittTeilDO.RemoveTeileFromDB(db, Id))
            {
                success = true;
                if (!Pfad.Empty)
                {
                    string von = "";
                    string kante = "";
                    string zu = "";

                    // One insert command is reused for every row of this path.
                    DbCommand command = db.GetInsertCommand(insert);

                    // Writes one row per link, numbered by link index with its start node and
                    // edge; the loop stops at the first link that cannot be read or saved.
                    for (int iLink = 0; iLink < Pfad.CountLinks && success; iLink++)
                    {
                        // A new Id is drawn before GetLink is checked, so a failed read still uses
                        // one up.
                        int iNewId = EvdaniaSystem.GetNextId();
                        if (Pfad.GetLink(iLink, ref von, ref kante, ref zu))
                        {
                            success = GipsLaengsschnittTeilDO.SaveTeilInDB(command, iNewId, Id, iLink, von, kante);

                        }
                        else
                        {
                            success = false;
                        }
                    }
                    if (success)
                    {
                        int iNewId = EvdaniaSystem.GetNextId();
                        // The closing row gets number CountLinks, the last node and an empty edge:
                        // with two links, rows 0 and 1 hold links and row 2 holds the end node.
                        // This is the row that FillPfadFromDB reads first.
                        success = GipsLaengsschnittTeilDO.SaveTeilInDB(command, iNewId, Id, Pfad.CountLinks, Pfad.LastNode, "");
                    }
                }
            }
            return success;
        }


        #endregion CopyMethods

        #region Eigene Properties

        private GipsLaengsschnittPfad _pfad;
        /// <summary>
        /// Keyed by run number; null until first needed, and set back to null by
        /// CheckDictRechenlaeufe when pruning leaves it empty.
        /// </summary>
        private Dictionary<short, GipsRechenlaufDO> dictRechenlaeufe;
        
        /// <summary>
        /// das Property Pfad  weist in die Klasse GipsLaengsschnittPfad
        /// </summary>
        public GipsLaengsschnittPfad Pfad
        {
            get { return _pfad; }
            // Unlike the field-backed properties, this setter neither compares nor calls
            // SetModified; every assignment raises one NotifyPropertyChanged, and a replaced path
            // reaches the database only on the next export.
            set
            {
                _pfad = value;
                NotifyPropertyChanged("Pfad");
            }
        }

        /// <summary>
        /// Builds a character class of every character that Path.GetInvalidFileNameChars returns on
        /// the running platform, escaped for Regex, and reports false if Name contains any of them;
        /// 'Strang/1' fails, since '/' is in that set. Name must not be null, because Regex.IsMatch
        /// throws ArgumentNullException for a null input.
        /// </summary>
        private bool IsNameAllowed()
        {
            Regex containsABadCharacter =
                new Regex("[" + Regex.Escape(new string(Path.GetInvalidFileNameChars())) + "]");
            return !containsABadCharacter.IsMatch(Name);
        }

        /// <summary>
        /// Aktualisiert einen Wert für einen Rechenlauf
        /// </summary>
        /// <param name="nummer">Nummer 1 bis 4</param>
        /// <param name="name">Name des Rechenlaufs</param>
        /// <param name="schriftband">Schriftbanddarstellung</param>
        /// <param name="ganglinienTyp">1 = exakte Ganglinien</param>
        public void UpdateRechenlauf(short nummer, string name, bool schriftband, short ganglinienTyp)
        {
            // Three cases: with no dictionary yet, it is created and the entry is inserted; with
            // the number absent, a new entry is inserted; with the number present, the existing
            // GipsRechenlaufDO keeps its Id and only its three values are replaced. Any short is
            // accepted as the number.
            if (dictRechenlaeufe == null)
            {
                dictRechenlaeufe = new Dictionary<short, GipsRechenlaufDO>();
                InsertRechenlauf(nummer, name, schriftband, ganglinienTyp);
            }
            else
            {
                if (!dictRechenlaeufe.ContainsKey(nummer))
                {
                    InsertRechenlauf(nummer, name, schriftband, ganglinienTyp);
                }
                else
                {
                    GipsRechenlaufDO rl = dictRechenlaeufe[nummer];
                    rl.Rechenlauf = name;
                    rl.Schriftband = schriftband;
                    rl.GanglinienTyp = ganglinienTyp;
                }
            }
        }

        /// <summary>
        /// Löscht einen Rechenlauf aus der Auswahl des Pflichtenhefts
        /// </summary>
        /// <param name="nummer">Nummer des Rechenlaufs (1 bis 4)</param>
        /// <returns>erfolgreich gelöscht?</returns>
        public bool RemoveRechenlauf(short nummer)
        {
            // Returns false when no dictionary exists or the number is absent; removing the last
            // entry leaves an empty dictionary rather than null.
            bool success = false;
            if (dictRechenlaeufe != null)
            {
                if (dictRechenlaeufe.ContainsKey(nummer))
                {
                    success = dictRechenlaeufe.Remove(nummer);
                }
            }
            return success;
        }

        /// <summary>
        /// Erzeugt eine Liste von Zuordnungen der Nummern zu den Rechenläufen.
        /// Die Unterscheidung des Popup-Menüs wird über eine Zuordnung der
        /// Rechenläufe gemacht, die in der RechennetzUebersicht also selektiert
        /// sind.
        /// </summary>
        /// <returns>Zuordnung von Rechenlauf (DO) zu Nummer.</returns>
        public Dictionary<GipsRechenlaufDO, short> CreateRechenlaufZuordnungen()
        {
            // Pruning first drops entries without a run name, so the mapping covers only named
            // runs and can be null even when Rechenlaeufe had entries.
            CheckDictRechenlaeufe();

            if (dictRechenlaeufe == null || dictRechenlaeufe.Count <= 0)
            {
                return null;
            }

            Dictionary<GipsRechenlaufDO, short> dict = new Dictionary<GipsRechenlaufDO, short>();

            // Inverts number-to-entry into entry-to-number; if one GipsRechenlaufDO were stored
            // under two numbers, the number enumerated first is kept.
            foreach (KeyValuePair<short, GipsRechenlaufDO> rlNr in dictRechenlaeufe)
            {
                if (!dict.ContainsKey(rlNr.Value))
                {
                    dict[rlNr.Value] = rlNr.Key;
                }
            }

            return dict;
        }

        private void CheckDictRechenlaeufe()
        {
            // Keys are gathered first and removed afterwards, because removing from a Dictionary
            // while enumerating it with foreach throws InvalidOperationException.
            List<short> nrList = new List<short>();
            if (dictRechenlaeufe == null) return;
            foreach (KeyValuePair<short, GipsRechenlaufDO> rn in dictRechenlaeufe)
            {
                if (rn.Value.Rechenlauf == null)
                {
                    nrList.Add(rn.Key);
                }
            }

            nrList.ForEach(ent => dictRechenlaeufe.Remove(ent));

            // An emptied dictionary becomes null again, so Rechenlauefe returns null and
            // UpdateRechenlauf takes its create branch next time.
            if (dictRechenlaeufe.Count == 0)
            {
                dictRechenlaeufe = null;
            }
        }

        /// <summary>
        /// The caller must have created dictRechenlaeufe, which UpdateRechenlauf does before both
        /// of its calls; assigning by index overwrites an entry with the same number.
        /// </summary>
        private void InsertRechenlauf(short nummer, string name, bool schriftband, short ganglinienTyp)
        {
            #region Initialisierung neues GipsLaengsschnittDO-Element

            GipsRechenlaufDO rl = new GipsRechenlaufDO();
            // Draws the Id from EvdaniaSystem directly, without the null fallback used by the
            // one-argument overload.
            rl.Id = EvdaniaSystem.GetNextId();
            rl.ObjectId = Id;
            rl.Nummer = nummer;
            rl.Rechenlauf = name;
            rl.Schriftband = schriftband;
            rl.GanglinienTyp = ganglinienTyp;

            dictRechenlaeufe[nummer] = rl;

            #endregion
        }

        /// <summary>
        /// Creates an entry holding only its number, owner Id and GanglinienTyp 1. Rechenlauf stays
        /// null, so a slot created by setting only Schriftband3, for example, is removed again by
        /// the next CheckDictRechenlaeufe. Callers read Rechenlaeufe beforehand, which ensures the
        /// dictionary exists.
        /// </summary>
        private GipsRechenlaufDO InsertRechenlauf(short nummer)
        {
            #region Initialisierung neues GipsLaengsschnittDO-Element

            GipsRechenlaufDO rl = new GipsRechenlaufDO();
            // The Id falls back to 0 when no EvdaniaSystem is attached.
            rl.Id = EvdaniaSystem?.GetNextId() ?? 0;
            rl.ObjectId = Id;
            rl.Nummer = nummer;
            rl.GanglinienTyp = 1;

            dictRechenlaeufe[nummer] = rl;

            return rl;

            #endregion
        }

        /// <summary>
        /// Gibt die Rechenläufe für den gewählten Längsschnitt zurück;
        /// legt die Zuordnung bei Bedarf an.
        /// </summary>
        public Dictionary<short, GipsRechenlaufDO> Rechenlaeufe
        {
            // Never returns null: the first read creates and keeps an empty dictionary, so merely
            // reading it, as the slot getters and UsedResultDatabases do, turns Rechenlauefe from
            // null into an empty dictionary.
            get
            {
                if (dictRechenlaeufe == null)
                {
                    dictRechenlaeufe = new Dictionary<short, GipsRechenlaufDO>();
                }
                return dictRechenlaeufe;
            }
        }

        /// <summary>
        /// Gibt das Array der Rechenläufe für den gewählten 
        /// Längsschnitt zurück
        /// </summary>
        /// <returns>Array der Rechenläufe.</returns>
        public Dictionary<short, GipsRechenlaufDO> Rechenlauefe
        {
            // Returns the field as it is, null included, and creates nothing.
            get { return dictRechenlaeufe; }
        }

        /// <summary>
        /// Treats HintergrundLSDefinition as the name of another GipsLaengsschnittDO and looks it
        /// up in EvdaniaSystem on every read; the result is null when no system is attached.
        /// </summary>
        public GipsLaengsschnittDO HintergrundLSDefinitionRef => EvdaniaSystem?.GetByName<GipsLaengsschnittDO>(HintergrundLSDefinition);

        #endregion


        /// <summary>
        /// Überschreibt die Clone-Methode.
        /// </summary>
        public override BusinessEntity Clone(EvdaniaSystem targetSystem)
		{
            // Only casts the base result; the cast throws InvalidCastException if base.Clone
            // returns another type.
            GipsLaengsschnittDO result = (GipsLaengsschnittDO)base.Clone(targetSystem);
            return result;
		}

        #endregion Allgemeine Methoden

        #region Rechenläufe
        #region Getter/Setter Methoden für Verteilte Rechennetze

        /// <summary>
        /// Slots 1 to 4 expose the run entry with that number as separate properties; every get and
        /// set goes through the private Get/Set helpers below with the slot number as the
        /// dictionary key.
        /// </summary>
        [System.ComponentModel.Description("Rechenlauf1")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_Rechenlauf1", Index = -1, NoFromClone = true, ReadOnly = false, NotMandatory = true, LazyLoad = false, Expandable = false, MaxLength = 500, Versionable = true)] public string Rechenlauf1 { get => GetRechenlauf(1); set => SetRechenlauf(1, value, nameof(Rechenlauf1)); }
        [System.ComponentModel.Description("Schriftband1")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_Schriftband1", Index = -1, NoFromClone = false, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = true)] public bool Schriftband1 { get => GetSchriftband(1); set => SetSchriftband(1, value, nameof(Schriftband1)); }
        [System.ComponentModel.Description("GanglinienTyp1")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_GanglinienTyp1", Index = -1, NoFromClone = false, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = true)] public EGipsGanglinienTyp GanglinienTyp1 { get => GetGanglinientyp(1); set => SetGanglinientyp(1, value, nameof(GanglinienTyp1)); }
        /// <summary>
        /// Slot 2 uses the same helpers with key 2; a slot entry exists only once a setter or
        /// UpdateRechenlauf has created it.
        /// </summary>
        [System.ComponentModel.Description("Rechenlauf2")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_Rechenlauf2", Index = -1, NoFromClone = true, ReadOnly = false, NotMandatory = true, LazyLoad = false, Expandable = false, MaxLength = 500, Versionable = true)] public string Rechenlauf2 { get => GetRechenlauf(2); set => SetRechenlauf(2, value, nameof(Rechenlauf2)); }
        [System.ComponentModel.Description("Schriftband2")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_Schriftband2", Index = -1, NoFromClone = false, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = true)] public bool Schriftband2 { get => GetSchriftband(2); set => SetSchriftband(2, value, nameof(Schriftband2)); }
        [System.ComponentModel.Description("GanglinienTyp2")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_GanglinienTyp2", Index = -1, NoFromClone = false, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = true)] public EGipsGanglinienTyp GanglinienTyp2 { get => GetGanglinientyp(2); set => SetGanglinientyp(2, value, nameof(GanglinienTyp2)); }
        [System.ComponentModel.Description("Rechenlauf3")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_Rechenlauf3", Index = -1, NoFromClone = true, ReadOnly = false, NotMandatory = true, LazyLoad = false, Expandable = false, MaxLength = 500, Versionable = true)] public string Rechenlauf3 { get => GetRechenlauf(3); set => SetRechenlauf(3, value, nameof(Rechenlauf3)); }
        [System.ComponentModel.Description("Schriftband3")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_Schriftband3", Index = -1, NoFromClone = false, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = true)] public bool Schriftband3 { get => GetSchriftband(3); set => SetSchriftband(3, value, nameof(Schriftband3)); }
        [System.ComponentModel.Description("GanglinienTyp3")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_GanglinienTyp3", Index = -1, NoFromClone = false, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = true)] public EGipsGanglinienTyp GanglinienTyp3 { get => GetGanglinientyp(3); set => SetGanglinientyp(3, value, nameof(GanglinienTyp3)); }
        [System.ComponentModel.Description("Rechenlauf4")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_Rechenlauf4", Index = -1, NoFromClone = true, ReadOnly = false, NotMandatory = true, LazyLoad = false, Expandable = false, MaxLength = 500, Versionable = true)] public string Rechenlauf4 { get => GetRechenlauf(4); set => SetRechenlauf(4, value, nameof(Rechenlauf4)); }
        [System.ComponentModel.Description("Schriftband4")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_Schriftband4", Index = -1, NoFromClone = false, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = true)] public bool Schriftband4 { get => GetSchriftband(4); set => SetSchriftband(4, value, nameof(Schriftband4)); }
        [System.ComponentModel.Description("GanglinienTyp4")]
        [EvdaniaMetaData(PropertyId = "GipsLaengsschnittDO_GanglinienTyp4", Index = -1, NoFromClone = false, ReadOnly = false, NotMandatory = false, LazyLoad = false, Expandable = false, MaxLength = -1, Versionable = true)] public EGipsGanglinienTyp GanglinienTyp4 { get => GetGanglinientyp(4); set => SetGanglinientyp(4, value, nameof(GanglinienTyp4)); }

        /// <summary>
        /// ?? binds tighter than ?:, so this reads (ContainsKey ?? false) ? entry.Rechenlauf :
        /// null; an absent slot yields null.
        /// </summary>
        private string GetRechenlauf(short no) => Rechenlaeufe?.ContainsKey(no) ?? false ? Rechenlaeufe[no].Rechenlauf : null;
        /// <summary>
        /// Creates the slot entry on its first write, then raises NotifyPropertyChanged on every
        /// call, even for an unchanged value; SetModified and the Started/Finished notifications of
        /// the field-backed properties are not raised here.
        /// </summary>
        private void SetRechenlauf(short no, string value, string property)
        {
            if (Rechenlaeufe?.ContainsKey(no) ?? false)
                Rechenlaeufe[no].Rechenlauf = value;
            else
                InsertRechenlauf(no).Rechenlauf = value;
            NotifyPropertyChanged(property);
        }
        /// <summary>
        /// An absent slot reads as false.
        /// </summary>
        private bool GetSchriftband(short no) => Rechenlaeufe?.ContainsKey(no) ?? false ? Rechenlaeufe[no].Schriftband : false;
        /// <summary>
        /// Same create-or-update pattern as SetRechenlauf; an entry created here has a null run
        /// name.
        /// </summary>
        private void SetSchriftband(short no, bool value, string property)
        {
            if (Rechenlaeufe?.ContainsKey(no) ?? false)
                Rechenlaeufe[no].Schriftband = value;
            else
                InsertRechenlauf(no).Schriftband = value;
            NotifyPropertyChanged(property);
        }
        /// <summary>
        /// An absent slot reads as EGipsGanglinienTyp.Max; this getter reads GipsGanglinienTyp,
        /// while InsertRechenlauf sets the short GanglinienTyp to 1.
        /// </summary>
        private EGipsGanglinienTyp GetGanglinientyp(short no) => Rechenlaeufe?.ContainsKey(no) ?? false ? Rechenlaeufe[no].GipsGanglinienTyp : EGipsGanglinienTyp.Max;
        /// <summary>
        /// Same create-or-update pattern as SetRechenlauf, with the notification raised on every
        /// call.
        /// </summary>
        private void SetGanglinientyp(short no, EGipsGanglinienTyp value, string property)
        {
            if (Rechenlaeufe?.ContainsKey(no) ?? false)
                Rechenlaeufe[no].GipsGanglinienTyp = value;
            else
                InsertRechenlauf(no).GipsGanglinienTyp = value;
            NotifyPropertyChanged(property);
        }

        /// <summary>
        /// Returns null for any property name other than 'Rechenlauf' followed by exactly one
        /// digit: 'Rechenlauf1' matches, while 'Rechenlauf12' and 'Schriftband1' do not. For a
        /// match, the viewer database names come first, or an empty list if there are none,
        /// followed by each used run name not yet present; viewer [A, B] and used [B, C] give [A,
        /// B, C].
        /// </summary>
        public static List<string> GetMehrfachzuweisungList(ExtranSystem extranSystem, string property)
        {
            List<string> result = null;
            Regex search = new Regex(@"^Rechenlauf\d$");
            if (search.IsMatch(property))
            {
                result = GipsRechenlaufDO.ViewerDatabaseList ?? new List<string>();

                UsedResultDatabases(extranSystem).ForEach(item => { if (!result.Contains(item)) result.Add(item); });
            }

            return result;
        }

        /// <summary>
        /// Walks every GipsLaengsschnittDO in the system and collects distinct run names in
        /// encounter order; a null name is collected once like any other value.
        /// </summary>
        public static List<string> UsedResultDatabases(ExtranSystem extranSystem)
        {
            List<string> result = new List<string>();
            extranSystem.GetList<GipsLaengsschnittDO>().Select(ent => ent.Rechenlaeufe).ToList().ForEach(rechenlauf =>
            {
                // ?.Count > 0 is false for both a null and an empty dictionary, so both are
                // skipped.
                if (rechenlauf?.Count > 0)
                    rechenlauf.Values.ToList().Select(rl => rl.Rechenlauf).ToList().ForEach(name => { if (!result.Contains(name)) result.Add(name); });
            });
            return result;
        }

        #endregion
        #endregion Rechenläufe
    }
    #endregion DO
}
