/*
 * Describes a web feature service entry for the map view with four fields: the GetFeatures
 * address, a tag, an active flag and a service name. Setters change a field only when the value
 * differs, and each change marks the object modified and raises the started, changed and finished
 * notifications. ExecuteDbCommand writes the fields into a command, and only non-result commands
 * also receive the colour fields inherited from the base class. Copy2Old saves a snapshot of own
 * and inherited fields, and CopyFromOld writes it back through the setters, which re-raises
 * notifications.
 */
using System;
using System.Data.Common;
using System.ComponentModel;
using Evdania.Extran.Database;
using Evdania.Business.Framework;
using Evdania.Gis.Base;
namespace Evdania.Extran.Data.DataObjects {
    /// <summary>
    /// Klasse für WFS-Dienste, die vom Editor und Viewer in die Kartenansicht geladen werden sollen.
    /// <ico>r:\EXTRAN.Net\DataPresentation\IcoMoon\GIS.emf</ico>
    /// </summary>
    [Serializable]
    
    [ResultOutput("WebFeatureService", true)]
    [DBModel("WebFeatureService", true)]
    [Description("Klasse für WFS-Dienste, die vom Editor und Viewer in die Kartenansicht geladen werden sollen.")]
    public class WebFeatureServiceDO : ModellObjektDO{
        /// <summary>
        /// GetFeaturesURI is kept as a plain string. No URI parsing or format check is done here,
        /// so any text, null included, is stored.
        /// </summary>
        protected string m_GetFeaturesURI;
        protected string m_GetFeaturesURIOld;
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("WebFeatureServiceDO_GetFeaturesURI", -1,false,true,false,false,false,-1,false)]
        public string GetFeaturesURI{ 
            get { return  m_GetFeaturesURI; }
            set {
                bool changed=false;
                // String != compares contents. An equal value therefore does not call SetModified
                // and raises no notifications, while a different value marks the object modified
                // before it is stored.
                if (value!= m_GetFeaturesURI) {
                    SetModified();
                    m_GetFeaturesURI=value;
                    changed = true;
                }
                // On a change the three notifications fire in the fixed order started, changed,
                // finished, after the field already holds the new value.
                if (changed) NotifyPropertyChangedStarted("GetFeaturesURI");
                if (changed) {
                  NotifyPropertyChanged("GetFeaturesURI");
                  NotifyPropertyChangedFinished("GetFeaturesURI");
                };
            }
        }
        protected string m_Tag;
        protected string m_TagOld;
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("WebFeatureServiceDO_Tag", -1,false,true,false,false,false,-1,false)]
        public string Tag{ 
            get { return  m_Tag; }
            set {
                bool changed=false;
                if (value!= m_Tag) {
                    SetModified();
                    m_Tag=value;
                    changed = true;
                }
                if (changed) NotifyPropertyChangedStarted("Tag");
                if (changed) {
                  NotifyPropertyChanged("Tag");
                  NotifyPropertyChangedFinished("Tag");
                };
            }
        }
        /// <summary>
        /// Unlike GeoImageDO.Visible, Active has no initializer, so a new service starts inactive
        /// (false).
        /// </summary>
        protected bool m_Active;
        protected bool m_ActiveOld;
        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("WebFeatureServiceDO_Active", -1,false,true,false,false,false,-1,false)]
        public bool Active{ 
            get { return  m_Active; }
            set {
                bool changed=false;
                // For a bool the setter acts only on a real toggle, and repeating the same value
                // is silent.
                if (value!= m_Active) {
                    SetModified();
                    m_Active=value;
                    changed = true;
                }
                if (changed) NotifyPropertyChangedStarted("Active");
                if (changed) {
                  NotifyPropertyChanged("Active");
                  NotifyPropertyChangedFinished("Active");
                };
            }
        }
        /// <summary>
        /// ServiceName follows the same pattern: a changed value marks the object modified and
        /// raises the three notifications, and null is accepted.
        /// </summary>
        protected string m_ServiceName;
        protected string m_ServiceNameOld;
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("WebFeatureServiceDO_ServiceName", -1,false,true,false,false,false,-1,false)]
        public string ServiceName{ 
            get { return  m_ServiceName; }
            set {
                bool changed=false;
                if (value!= m_ServiceName) {
                    SetModified();
                    m_ServiceName=value;
                    changed = true;
                }
                if (changed) NotifyPropertyChangedStarted("ServiceName");
                if (changed) {
                  NotifyPropertyChanged("ServiceName");
                  NotifyPropertyChangedFinished("ServiceName");
                };
            }
        }
        public override int GetHelpId() {
		    return 0;
        }
        protected override bool ResultOutput {
          get { return true; }
        }
        protected override string ResultTable {
          get { return "WebFeatureService"; }
        }
        /// <summary>
        /// The result binding sets the four service fields plus name, id, comment and timestamp.
        /// The command must declare all of these.
        /// </summary>
        private void ExecuteDbCommandResult(DbCommand command) {
            command.Parameters["@GetFeaturesURI"].Value = GetFeaturesURI;
            command.Parameters["@Tag"].Value = Tag;
            command.Parameters["@Active"].Value = Active;
            command.Parameters["@ServiceName"].Value = ServiceName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // The timestamp goes through the converter together with the command, so the
            // conversion can take the command into account.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);
            // @Original_Id is set only when the command declares it, and always to the current Id,
            // so the key value matches @Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();
        }
        protected override bool ModelOutput {
          get { return true; }
        }
        /// <summary>
        /// The master-data binding adds the inherited Color, ColorIndex and ColorLayerName to the
        /// result set. A command used here must therefore declare those three parameters as well.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command) {
            command.Parameters["@GetFeaturesURI"].Value = GetFeaturesURI;
            command.Parameters["@Tag"].Value = Tag;
            command.Parameters["@Active"].Value = Active;
            command.Parameters["@ServiceName"].Value = ServiceName;
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// The snapshot assigns fields directly, so taking it raises no notifications and does not
        /// mark the object modified.
        /// </summary>
        protected override void Copy2Old() {
            this.m_GetFeaturesURIOld = this.m_GetFeaturesURI;
            this.m_TagOld = this.m_Tag;
            this.m_ActiveOld = this.m_Active;
            this.m_ServiceNameOld = this.m_ServiceName;
            this.m_ColorOld = this.m_Color;
            this.m_ColorIndexOld = this.m_ColorIndex;
            this.m_ColorLayerNameOld = this.m_ColorLayerName;
            this.m_NameOld = this.m_Name;
            this.sq = this.sp;
        }
        /// <summary>
        /// The restore goes through the setters in this order. Each value that differs from the
        /// current state marks the object modified and raises its notifications. Before any
        /// Copy2Old the Old fields still hold null, false or 0.
        /// </summary>
        protected override void CopyFromOld() {
            this.GetFeaturesURI = this.m_GetFeaturesURIOld;
            this.Tag = this.m_TagOld;
            this.Active = this.m_ActiveOld;
            this.ServiceName = this.m_ServiceNameOld;
            this.Color = this.m_ColorOld;
            this.ColorIndex = this.m_ColorIndexOld;
            this.ColorLayerName = this.m_ColorLayerNameOld;
            this.Name = this.m_NameOld;
            this.Kommentar = this.sq;
        }
        /// <summary>
        /// The type argument alone decides the binding: ResultOutputAttribute gives the result set,
        /// and every other type gives the master-data set with the colour fields.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command) {
            if (typeof(DBAttributeTyp)==typeof(ResultOutputAttribute)) {
                this.ExecuteDbCommandResult(command);
                return;
            }
            this.ExecuteDbCommandStamm(command);
        }
        public WebFeatureServiceDO():base()
        {
        }
    }
}
