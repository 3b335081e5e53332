/*
 * Holds the settings for a basemap service and exposes them through Gb.IBasemapProperties: map and
 * legend request addresses, credentials, provider type, layer and style names, a coordinate system
 * id, a service version and name, a tag and two flags. Each persisted setter calls SetModified and
 * raises started, changed and finished notifications, but only when the value really changes.
 * AlreadyConfigured, LayerList and StyleList are computed from the stored strings on every read
 * and are never stored. Copy2Old and CopyFromOld take a snapshot of all persisted fields and
 * restore them. ExecuteDbCommand fills either the result-table parameter set or the model set,
 * which adds the colour fields, and then runs the command.
 */
extern alias GisBase;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Gb=GisBase::Evdania.Gis.Base;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// The table name in both attributes is the same one that ResultTable returns.
    /// </summary>
    [Serializable]
    [DBModel("Basemap", true)]
    [ResultOutput("Basemap", true)]
    [Description("Basemap")]
    public class BasemapDO : ModellObjektDO, Gb.IBasemapProperties
    {
        /// <summary>
        /// Starts true. Every other setting starts at its type default: null strings, 0 for
        /// CrsEPSGId, and false for Enabled.
        /// </summary>
        protected bool m_Active = true;
        protected string m_GetMapURI;
        /// <summary>
        /// Each ...Old field mirrors its live field. These fields are written only by Copy2Old and
        /// read only by CopyFromOld.
        /// </summary>
        protected string m_GetMapURIOld;
        protected string m_AuthUsername;
        protected string m_AuthUsernameOld;
        protected string m_AuthPassword;
        protected string m_AuthPasswordOld;
        protected Gb::EEvdaniaBasemapType m_ProviderType;
        protected Gb::EEvdaniaBasemapType m_ProviderTypeOld;
        protected string m_Style;
        protected string m_StyleOld;
        protected string m_Layer;
        protected string m_LayerOld;
        /// <summary>
        /// Stored and compared as a plain int with no range check; it stays 0 until it is set.
        /// </summary>
        protected int m_CrsEPSGId;
        protected int m_CrsEPSGIdOld;
        protected string m_WmsVersion;
        protected string m_WmsVersionOld;
        protected string m_Tag;
        protected string m_TagOld;
        protected string m_ServiceName;
        protected string m_ServiceNameOld;
        protected bool m_Enabled;
        protected bool m_EnabledOld;
        protected bool m_ActiveOld;
        protected string m_GetLegendURI;
        protected string m_GetLegendURIOld;

        /// <summary>
        /// A plain auto-property: assigning it raises no notification, and it appears in neither
        /// parameter set nor in the snapshot.
        /// </summary>
        public Gb.DeleteSelfDelegate DeleteSelf { get; set; }

        /// <summary>
        /// Like DeleteSelf, it is outside persistence and the snapshot, so CopyFromOld never
        /// changes it.
        /// </summary>
        public String GetCapabiliesURI { get; set; }

        /// <summary>
        /// Returns true only when GetMapURI, Layer, WmsVersion and ServiceName each contain at
        /// least one non-whitespace character. Style, CrsEPSGId, the credentials, ProviderType and
        /// GetLegendURI are not checked. Example: Layer set to " " gives false even when the other
        /// three are filled.
        /// </summary>
        public bool CalcAlreadyConfigured()
        {
            if (String.IsNullOrWhiteSpace(GetMapURI) || String.IsNullOrWhiteSpace(Layer) ||
                String.IsNullOrWhiteSpace(WmsVersion) || String.IsNullOrWhiteSpace(ServiceName))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Splits on commas with no trimming and keeps empty entries. For example, "roads, rivers"
        /// gives "roads" and " rivers", and "a,,b" gives three items, the middle one empty. A null,
        /// empty or blank Layer gives an empty list, never null.
        /// </summary>
        public List<string> CalcLayerList()
        {
            if (String.IsNullOrWhiteSpace(Layer))
            {
                return new List<string>();
            }
            // A new list is built on every call, so changes to the returned list never reach
            // Layer.
            return Layer.Split(',').ToList();
        }

        /// <summary>
        /// Applies the same rules as CalcLayerList to Style. Nothing here requires the style list
        /// and the layer list to have the same length.
        /// </summary>
        public List<string> CalcStyleList()
        {
            if (String.IsNullOrWhiteSpace(Style))
            {
                return new List<string>();
            }
            return Style.Split(',').ToList();
        }

        public override int GetHelpId()
        {
             return 0;
        }

        /// <summary>
        ///  Property GetMapURI (string)
        /// </summary>
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("BasemapDO_GetMapURI", -1, false, true, false, false, false, -1, true)]
        public String GetMapURI
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return m_GetMapURI;
            }
            set
            {
                bool notification_send = false;
                // String != compares ordinally, so a change only in letter case still counts as a
                // change and is persisted.
                if (value != m_GetMapURI)
                {
                    SetModified();
                    m_GetMapURI = value;
                    notification_send = true;
                }
                if (notification_send)
                {
                    // AlreadyConfigured depends on this value but gets no notification of its own;
                    // only GetMapURI is named here.
                    NotifyPropertyChangedStarted("GetMapURI");
                }
                if (notification_send)
                {
                    NotifyPropertyChanged("GetMapURI");
                    NotifyPropertyChangedFinished("GetMapURI");
                }
            }
        } // end property GetMapURI

        /// <summary>
        ///  Property AuthUsername (string)
        /// </summary>
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("BasemapDO_AuthUsername", -1, false, true, false, false, false, -1, true)]
        public String AuthUsername
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return m_AuthUsername;
            }
            set
            {
                bool notification_send = false;
                // Setting an equal value, including null over null, skips SetModified and raises
                // nothing.
                if (value != m_AuthUsername)
                {
                    SetModified();
                    m_AuthUsername = value;
                    notification_send = true;
                }
                if (notification_send)
                {
                    NotifyPropertyChangedStarted("AuthUsername");
                }
                if (notification_send)
                {
                    NotifyPropertyChanged("AuthUsername");
                    NotifyPropertyChangedFinished("AuthUsername");
                }
            }
        } // end property AuthUsername

        /// <summary>
        ///  Property AuthPassword (string)
        /// </summary>
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("BasemapDO_AuthPassword", -1, false, true, false, false, false, -1, true)]
        public String AuthPassword
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return m_AuthPassword;
            }
            set
            {
                bool notification_send = false;
                // The value is handed unchanged to both parameter sets and to the snapshot, like
                // the other strings.
                if (value != m_AuthPassword)
                {
                    SetModified();
                    m_AuthPassword = value;
                    notification_send = true;
                }
                if (notification_send)
                {
                    NotifyPropertyChangedStarted("AuthPassword");
                }
                if (notification_send)
                {
                    NotifyPropertyChanged("AuthPassword");
                    NotifyPropertyChangedFinished("AuthPassword");
                }
            }
        } // end property AuthPassword

        /// <summary>
        ///  Property ProviderType (EEvdaniaBasemapType)
        /// </summary>
        [ResultOutput("EEvdaniaBasemapType")]
        [DBModel("EEvdaniaBasemapType")]
        [Description("")]
        [EvdaniaMetaData("BasemapDO_ProviderType", -1, false, true, false, false, false, -1, true)]
        public Gb::EEvdaniaBasemapType ProviderType
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return m_ProviderType;
            }
            set
            {
                bool notification_send = false;
                // The enum is compared by value, so assigning the current member raises nothing.
                if (value != m_ProviderType)
                {
                    SetModified();
                    m_ProviderType = value;
                    notification_send = true;
                }
                if (notification_send)
                {
                    NotifyPropertyChangedStarted("ProviderType");
                }
                if (notification_send)
                {
                    NotifyPropertyChanged("ProviderType");
                    NotifyPropertyChangedFinished("ProviderType");
                }
            }
        } // end property ProviderType

        /// <summary>
        ///  Property Style (string)
        /// </summary>
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("BasemapDO_Style", -1, false, true, false, false, false, -1, true)]
        public String Style
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return m_Style;
            }
            set
            {
                bool notification_send = false;
                // StyleList is derived from this value but is not named in any notification.
                if (value != m_Style)
                {
                    SetModified();
                    m_Style = value;
                    notification_send = true;
                }
                if (notification_send)
                {
                    NotifyPropertyChangedStarted("Style");
                }
                if (notification_send)
                {
                    NotifyPropertyChanged("Style");
                    NotifyPropertyChangedFinished("Style");
                }
            }
        } // end property Style

        /// <summary>
        ///  Property Layer (string)
        /// </summary>
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("BasemapDO_Layer", -1, false, true, false, false, false, -1, true)]
        public String Layer
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return m_Layer;
            }
            set
            {
                bool notification_send = false;
                // LayerList and AlreadyConfigured both change with this value, but the
                // notifications name only Layer.
                if (value != m_Layer)
                {
                    SetModified();
                    m_Layer = value;
                    notification_send = true;
                }
                if (notification_send)
                {
                    NotifyPropertyChangedStarted("Layer");
                }
                if (notification_send)
                {
                    NotifyPropertyChanged("Layer");
                    NotifyPropertyChangedFinished("Layer");
                }
            }
        } // end property Layer

        /// <summary>
        ///  Property CrsEPSGId (int)
        /// </summary>
        [ResultOutput("int")]
        [DBModel("int")]
        [Description("")]
        [EvdaniaMetaData("BasemapDO_CrsEPSGId", -1, false, true, false, false, false, -1, true)]
        public int CrsEPSGId
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return m_CrsEPSGId;
            }
            set
            {
                bool notification_send = false;
                // Any int is accepted, negative values included.
                if (value != m_CrsEPSGId)
                {
                    SetModified();
                    m_CrsEPSGId = value;
                    notification_send = true;
                }
                if (notification_send)
                {
                    NotifyPropertyChangedStarted("CrsEPSGId");
                }
                if (notification_send)
                {
                    NotifyPropertyChanged("CrsEPSGId");
                    NotifyPropertyChangedFinished("CrsEPSGId");
                }
            }
        } // end property CrsEPSGId

        /// <summary>
        ///  Property WmsVersion (string)
        /// </summary>
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("BasemapDO_WmsVersion", -1, false, true, false, false, false, -1, true)]
        public String WmsVersion
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return m_WmsVersion;
            }
            set
            {
                bool notification_send = false;
                // Feeds AlreadyConfigured, which rejects blank text, so an empty or whitespace
                // value makes the basemap count as not configured.
                if (value != m_WmsVersion)
                {
                    SetModified();
                    m_WmsVersion = value;
                    notification_send = true;
                }
                if (notification_send)
                {
                    NotifyPropertyChangedStarted("WmsVersion");
                }
                if (notification_send)
                {
                    NotifyPropertyChanged("WmsVersion");
                    NotifyPropertyChangedFinished("WmsVersion");
                }
            }
        } // end property WmsVersion

        /// <summary>
        ///  Property Tag (string)
        /// </summary>
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("BasemapDO_Tag", -1, false, true, false, false, false, -1, true)]
        public String Tag
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return m_Tag;
            }
            set
            {
                bool notification_send = false;
                // Included in persistence and in the snapshot, but not used by any computed
                // property.
                if (value != m_Tag)
                {
                    SetModified();
                    m_Tag = value;
                    notification_send = true;
                }
                if (notification_send)
                {
                    NotifyPropertyChangedStarted("Tag");
                }
                if (notification_send)
                {
                    NotifyPropertyChanged("Tag");
                    NotifyPropertyChangedFinished("Tag");
                }
            }
        } // end property Tag

        /// <summary>
        ///  Property ServiceName (string)
        /// </summary>
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("BasemapDO_ServiceName", -1, false, true, false, false, false, -1, false)]
        public String ServiceName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return m_ServiceName;
            }
            set
            {
                bool notification_send = false;
                // One of the four values that AlreadyConfigured requires to be non-blank.
                if (value != m_ServiceName)
                {
                    SetModified();
                    m_ServiceName = value;
                    notification_send = true;
                }
                if (notification_send)
                {
                    NotifyPropertyChangedStarted("ServiceName");
                }
                if (notification_send)
                {
                    NotifyPropertyChanged("ServiceName");
                    NotifyPropertyChangedFinished("ServiceName");
                }
            }
        } // end property ServiceName

        /// <summary>
        ///  Property Enabled (bool)
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("BasemapDO_Enabled", -1, false, true, false, false, false, -1, false)]
        public bool Enabled
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return m_Enabled;
            }
            set
            {
                bool notification_send = false;
                // Separate from Active: each flag has its own field, snapshot and parameter, and
                // neither setter changes the other.
                if (value != m_Enabled)
                {
                    SetModified();
                    m_Enabled = value;
                    notification_send = true;
                }
                if (notification_send)
                {
                    NotifyPropertyChangedStarted("Enabled");
                }
                if (notification_send)
                {
                    NotifyPropertyChanged("Enabled");
                    NotifyPropertyChangedFinished("Enabled");
                }
            }
        } // end property Enabled

        /// <summary>
        ///  Property AlreadyConfigured (bool)
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("BasemapDO_AlreadyConfigured", -1, false, true, false, true, false, -1, false)]
        public bool AlreadyConfigured
        {
            // Evaluated on each read; it has no backing field and appears in neither parameter
            // set.
            get { return CalcAlreadyConfigured(); }
        } // end property AlreadyConfigured

        /// <summary>
        ///  Property LayerList (List of string)
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("BasemapDO_LayerList", -1, false, true, false, true, false, -1, false)]
        public List<String> LayerList
        {
            // Each read builds a new list, so two reads give two distinct instances with equal
            // content.
            get { return CalcLayerList(); }
        } // end property LayerList

        /// <summary>
        ///  Property StyleList (List of string)
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("BasemapDO_StyleList", -1, false, true, false, true, false, -1, false)]
        public List<String> StyleList
        {
            get { return CalcStyleList(); }
        } // end property StyleList

        /// <summary>
        ///  Property Active (bool)
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("BasemapDO_Active", -1, false, true, false, false, false, -1, true)]
        public bool Active
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return m_Active;
            }
            set
            {
                bool notification_send = false;
                // The field starts true, so assigning true to a new object raises no notification.
                if (value != m_Active)
                {
                    SetModified();
                    m_Active = value;
                    notification_send = true;
                }
                if (notification_send)
                {
                    NotifyPropertyChangedStarted("Active");
                }
                if (notification_send)
                {
                    NotifyPropertyChanged("Active");
                    NotifyPropertyChangedFinished("Active");
                }
            }
        } // end property Active

        /// <summary>
        ///  Property GetLegendURI (string)
        /// </summary>
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("BasemapDO_GetLegendURI", -1, true, true, false, false, false, -1, false)]
        public String GetLegendURI
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return m_GetLegendURI;
            }
            set
            {
                bool notification_send = false;
                // Not checked by AlreadyConfigured, so an empty legend address does not change
                // that result.
                if (value != m_GetLegendURI)
                {
                    SetModified();
                    m_GetLegendURI = value;
                    notification_send = true;
                }
                if (notification_send)
                {
                    NotifyPropertyChangedStarted("GetLegendURI");
                }
                if (notification_send)
                {
                    NotifyPropertyChanged("GetLegendURI");
                    NotifyPropertyChangedFinished("GetLegendURI");
                }
            }
        } // end property GetLegendURI

        protected override Boolean ResultOutput
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Returns the same name as the DBModel and ResultOutput attributes on the class.
        /// </summary>
        protected override String ResultTable
        {
            get
            {
                return "Basemap";
            }
        }
        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@GetMapURI"].Value = GetMapURI;
            command.Parameters["@AuthUsername"].Value = AuthUsername;
            command.Parameters["@AuthPassword"].Value = AuthPassword;
            command.Parameters["@ProviderType"].Value = ProviderType;
            command.Parameters["@Style"].Value = Style;
            command.Parameters["@Layer"].Value = Layer;
            command.Parameters["@CrsEPSGId"].Value = CrsEPSGId;
            command.Parameters["@WmsVersion"].Value = WmsVersion;
            command.Parameters["@Tag"].Value = Tag;
            command.Parameters["@ServiceName"].Value = ServiceName;
            command.Parameters["@Enabled"].Value = Enabled;
            command.Parameters["@Active"].Value = Active;
            command.Parameters["@GetLegendURI"].Value = GetLegendURI;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = this.Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // When the command defines @Original_Id, it receives the same Id value as @Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = this.Id;
            }
            command.ExecuteNonQuery();
        }

        protected override Boolean ModelOutput
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// The model form takes all the result parameters plus Color, ColorIndex and
        /// ColorLayerName, which are inherited because this class does not declare them.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@GetMapURI"].Value = GetMapURI;
            command.Parameters["@AuthUsername"].Value = AuthUsername;
            command.Parameters["@AuthPassword"].Value = AuthPassword;
            command.Parameters["@ProviderType"].Value = ProviderType;
            command.Parameters["@Style"].Value = Style;
            command.Parameters["@Layer"].Value = Layer;
            command.Parameters["@CrsEPSGId"].Value = CrsEPSGId;
            command.Parameters["@WmsVersion"].Value = WmsVersion;
            command.Parameters["@Tag"].Value = Tag;
            command.Parameters["@ServiceName"].Value = ServiceName;
            command.Parameters["@Enabled"].Value = Enabled;
            command.Parameters["@Active"].Value = Active;
            command.Parameters["@GetLegendURI"].Value = GetLegendURI;
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = this.Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = this.Id;
            }
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Captures every persisted field of this class together with the inherited colour and name
        /// fields; DeleteSelf and GetCapabiliesURI are not captured.
        /// </summary>
        protected override void Copy2Old()
        {
            m_GetMapURIOld = m_GetMapURI;
            m_AuthUsernameOld = m_AuthUsername;
            m_AuthPasswordOld = m_AuthPassword;
            m_ProviderTypeOld = m_ProviderType;
            m_StyleOld = m_Style;
            m_LayerOld = m_Layer;
            m_CrsEPSGIdOld = m_CrsEPSGId;
            m_WmsVersionOld = m_WmsVersion;
            m_TagOld = m_Tag;
            m_ServiceNameOld = m_ServiceName;
            m_EnabledOld = m_Enabled;
            m_ActiveOld = m_Active;
            m_GetLegendURIOld = m_GetLegendURI;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            sq = sp;
        }
        /// <summary>
        /// Restores through the setters in the listed order, so each field that differs calls
        /// SetModified and raises its own three notifications before the next field is restored.
        /// </summary>
        protected override void CopyFromOld()
        {
            GetMapURI = m_GetMapURIOld;
            AuthUsername = m_AuthUsernameOld;
            AuthPassword = m_AuthPasswordOld;
            ProviderType = m_ProviderTypeOld;
            Style = m_StyleOld;
            Layer = m_LayerOld;
            CrsEPSGId = m_CrsEPSGIdOld;
            WmsVersion = m_WmsVersionOld;
            Tag = m_TagOld;
            ServiceName = m_ServiceNameOld;
            Enabled = m_EnabledOld;
            Active = m_ActiveOld;
            GetLegendURI = m_GetLegendURIOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = sq;
        }
        /// <summary>
        /// Chooses on the type argument alone: ResultOutputAttribute selects the result set, and
        /// any other type selects the model set with its colour fields.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }
            ExecuteDbCommandStamm(command);
        }

    }
}
