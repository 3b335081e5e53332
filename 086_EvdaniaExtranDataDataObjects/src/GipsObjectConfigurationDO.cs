using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Gips.Interface;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Gemeinsame Basis der Objektkonfigurationen (Punkt, Linie, Fläche): Objekttyp, Layer,
    /// Farbe und die Beschriftungen der Konfiguration. Jede abgeleitete Klasse schreibt diese Werte
    /// in ihre eigene Tabelle.
    /// </summary>
    [Serializable]
    [Description("Objektkonfiguration")]
    public abstract class GipsObjectConfigurationDO : EvdaniaObjektDO, IGipsObjectConfiguration
    {
        /// <summary>
        /// Aktiver Maßstab der Darstellung; von der Kartenansicht gesetzt.
        /// </summary>
        public static GipsMassstabDO GipsMassstab;

        #region members
        protected Gips7Classes m_Objekttyp;
        protected Gips7Classes m_ObjekttypOld;

        protected string m_Layer;
        protected string m_LayerOld;
        private GipsLayerDO m_LayerRef;
        public static ValidationRule<GipsObjectConfigurationDO> ruleGipsObjectConfigurationLayerRef =
            new ValidationRule<GipsObjectConfigurationDO>(
                entity => ruleGipsObjectConfigurationLayerRef.Validate(entity, entity.m_LayerRef),
                new CheckReference
                {
                    Reference = nameof(Layer),
                    Typ = Basestructures.Enums.ValidationType.Error,
                    Optional = true,
                    Category = "Gips",
                    ErrorNumber = ""
                });

        protected Int16 m_ColorIndex = 256;
        protected Int16 m_ColorIndexOld;

        protected bool m_HasChanged;
        protected bool m_HasChangedOld;

        private List<IGipsLabelConfiguration> m_ListLabelConfiguration = new List<IGipsLabelConfiguration>();
        #endregion

        #region properties
        [DBModel("Gips.Interface.Gips7Classes")]
        [Description("Objekttyp")]
        [EvdaniaMetaData("GipsObjectConfigurationDO_Objekttyp", -1, false, true, false, false, false, -1, true)]
        public Gips7Classes Objekttyp
        {
            get { return m_Objekttyp; }
            set
            {
                bool changed = false;
                if (value != m_Objekttyp)
                {
                    SetModified();
                    m_Objekttyp = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Objekttyp");
                    NotifyPropertyChanged("Objekttyp");
                    NotifyPropertyChangedFinished("Objekttyp");
                }
            }
        }

        [DBModel(255)]
        [Description("Layer")]
        [EvdaniaMetaData("GipsObjectConfigurationDO_Layer", -1, false, true, false, false, true, 255, true)]
        public string Layer
        {
            get { return m_Layer; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_Layer)
                {
                    SetModified();
                    m_Layer = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Layer");
                }
                SetReferenceName(ref m_LayerRef, m_Layer);
                ruleGipsObjectConfigurationLayerRef.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Layer");
                    NotifyPropertyChanged("LayerRef");
                    NotifyPropertyChangedFinished("Layer");
                }
            }
        }

        [DBModel("int?")]
        [Description("Referenz")]
        public GipsLayerDO LayerRef
        {
            get { return m_LayerRef; }
            set
            {
                bool changed = value != m_LayerRef;
                if (changed)
                {
                    NotifyPropertyChangedStarted("LayerRef");
                }
                string name = m_Layer;
                SetReference(ref m_LayerRef, ref m_Layer, value);
                ruleGipsObjectConfigurationLayerRef.IsValid(this);
                if (changed)
                {
                    SetModified();
                    NotifyPropertyChanged("LayerRef");
                    NotifyPropertyChangedFinished("LayerRef");
                    if (name != m_Layer)
                        NotifyPropertyChanged("Layer");
                }
            }
        }

        [DBModel("short")]
        [Description("Farbe")]
        [EvdaniaMetaData("GipsObjectConfigurationDO_ColorIndex", -1, false, true, false, false, false, -1, true)]
        public Int16 ColorIndex
        {
            get { return m_ColorIndex; }
            set
            {
                bool changed = false;
                if (value != m_ColorIndex)
                {
                    SetModified();
                    m_ColorIndex = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("ColorIndex");
                    NotifyPropertyChanged("ColorIndex");
                    NotifyPropertyChangedFinished("ColorIndex");
                }
            }
        }

        [DBModel("bool")]
        [Description("Konfiguration geändert")]
        [EvdaniaMetaData("GipsObjectConfigurationDO_HasChanged", -1, false, false, false, false, false, -1, true)]
        public bool HasChanged
        {
            get { return m_HasChanged; }
            set
            {
                bool changed = false;
                if (value != m_HasChanged)
                {
                    SetModified();
                    m_HasChanged = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("HasChanged");
                    NotifyPropertyChanged("HasChanged");
                    NotifyPropertyChangedFinished("HasChanged");
                }
            }
        }

        /// <summary>
        /// Die Objekte dieser Konfiguration müssen neu gezeichnet werden (wird nicht gespeichert).
        /// </summary>
        [Browsable(false)]
        public bool Neuzeichnen { get; set; }

        /// <summary>
        /// Beschriftungen dieser Konfiguration, von <see cref="SetListLabelConfiguration"/> gefüllt.
        /// </summary>
        [Browsable(false)]
        public List<IGipsLabelConfiguration> ListLabelConfiguration
        {
            get { return m_ListLabelConfiguration; }
        }

        /// <summary>
        /// Die Beschriftungen dieser Konfiguration als Datenobjekte (über ihre ObjektkonfigurationId).
        /// </summary>
        [Browsable(false)]
        public EvdaniaBindingList<GipsLabelConfigurationDO> ListLabelConfigurationDO
        {
            get
            {
                var labels = EvdaniaSystem == null
                    ? new List<GipsLabelConfigurationDO>()
                    : EvdaniaSystem.GetList<GipsLabelConfigurationDO>(label => label.ObjektkonfigurationId == Id && !label.IsDeleted());
                return new EvdaniaBindingList<GipsLabelConfigurationDO>(labels, EvdaniaSystem);
            }
        }
        #endregion

        /// <summary>
        /// Ob sich die Lage einer Beschriftung dieser Konfiguration geändert hat (die Merker ihrer Beschriftungen);
        /// gesetzt gilt er für alle ihre Beschriftungen.
        /// </summary>
        [Browsable(false)]
        public bool LabelPositionChanged
        {
            get { return ListLabelConfigurationDO.Any(label => label.LabelPositionChanged); }
            set
            {
                foreach (GipsLabelConfigurationDO label in ListLabelConfigurationDO)
                    label.LabelPositionChanged = value;
            }
        }

        #region methods
        /// <summary>
        /// Liest die Beschriftungen neu ein, die über ihre ObjektkonfigurationId auf diese
        /// Konfiguration verweisen, nach Nummer sortiert.
        /// </summary>
        public void SetListLabelConfiguration()
        {
            m_ListLabelConfiguration = new List<IGipsLabelConfiguration>(
                ListLabelConfigurationDO.OrderBy(label => label.Nr ?? short.MaxValue));
        }

        /// <summary>
        /// Löscht die Beschriftungen dieser Konfiguration, die keinen Inhalt haben (keinen Inhaltssatz oder einen leeren).
        /// </summary>
        public void DeleteLabelsWithoutContent()
        {
            if (EvdaniaSystem == null)
                return;
            foreach (GipsLabelConfigurationDO label in ListLabelConfigurationDO.ToList())
            {
                if (label.ContentRef == null || label.ContentRef.IsEmpty())
                    EvdaniaSystem.Delete(label);
            }
            SetListLabelConfiguration();
        }

        /// <summary>
        /// Konfiguration eines Objekts über ihren Namen; bei gleichen Namen gilt die des Objekttyps.
        /// </summary>
        public static GipsObjectConfigurationDO GetConfiguration(EvdaniaSystem system, string name, Gips7Classes objekttyp)
        {
            if (system == null || string.IsNullOrEmpty(name))
                return null;
            var list = system.GetEnum<GipsObjectConfigurationDO>(config => config.Name == name && !config.IsDeleted()).ToList();
            return list.FirstOrDefault(config => config.Objekttyp == objekttyp) ?? list.FirstOrDefault();
        }

        /// <summary>
        /// Konfiguration eines Objekts über ihre Id.
        /// </summary>
        public static GipsObjectConfigurationDO GetConfiguration(EvdaniaSystem system, int? id, Gips7Classes objekttyp)
        {
            if (system == null || !id.HasValue)
                return null;
            return system.GetById<GipsObjectConfigurationDO>(id.Value);
        }

        /// <summary>
        /// Löscht einen Layer einer gelöschten Konfiguration, wenn kein anderes Objekt mehr auf ihn
        /// verweist.
        /// </summary>
        public static void DeleteLayer(EvdaniaSystem system, GipsLayerDO layer)
        {
            if (system == null || layer == null || layer.IsDeleted())
                return;
            if (layer.ListRefs.Any(entity => entity is BaseEntity baseEntity && !baseEntity.IsDeleted()))
                return;
            system.Delete(layer);
        }

        /// <summary>
        /// Die Nummer der Beschriftung eines Typs (Main: die Namensbeschriftung, Inhalt "name", wie die
        /// Standardkonfigurationen sie anlegen); null, wenn die Konfiguration keine solche hat.
        /// </summary>
        public short? GetBeschriftungsNrLabelTyp(GipsLabelConfigurationType typ) =>
            ListLabelConfigurationDO.FirstOrDefault(label => label.ContentType == "name")?.Nr;

        public override void CheckReferences()
        {
            base.CheckReferences();
            SetReferenceName(ref m_LayerRef, m_Layer);
            ruleGipsObjectConfigurationLayerRef.IsValid(this);
        }
        #endregion
    }

    /// <summary>Die Beschriftungstypen einer Objektkonfiguration (GetBeschriftungsNrLabelTyp).</summary>
    public enum GipsLabelConfigurationType
    {
        Main
    }
}
