using System;
using System.Collections.Generic;
using System.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Gips.Interface;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Layer der Zeichnung mit Sichtbarkeit, Sperren, Farbe, Transparenz und Linientyp; die
    /// Objektkonfigurationen und Beschriftungen verweisen über ihren Namen darauf.
    /// </summary>
    [Serializable]
    [Description("Layer")]
    [DBModel("GipsLayer", true)]
    public class GipsLayerDO : EvdaniaObjektDO, IGipsLayer, IGipsDataModelObject
    {
        /// <summary>
        /// Linientypen der geöffneten Zeichnung (vom CAD-Programm gesetzt) für die Auswahl.
        /// </summary>
        public static List<string> listLineType;

        #region members
        protected Int16 m_ColorIndex = 7;
        protected Int16 m_ColorIndexOld;
        protected Int16 m_Transparency = 0;
        protected Int16 m_TransparencyOld;
        protected bool m_OnOff = true;
        protected bool m_OnOffOld;
        protected bool m_Freeze = false;
        protected bool m_FreezeOld;
        protected bool m_Locked = false;
        protected bool m_LockedOld;
        protected string m_LineType = "Continuous";
        protected string m_LineTypeOld;
        protected bool m_CreateOnDemand = false;
        protected bool m_CreateOnDemandOld;
        protected string m_DisplayText = null;
        protected string m_DisplayTextOld;
        protected Gips7Classes m_Objekttyp = default(Gips7Classes);
        protected Gips7Classes m_ObjekttypOld;
        #endregion

        public GipsLayerDO()
            : base()
        {
        }

        /// <summary>
        /// A layer of a system with its name, colour, on-demand flag, line type (null or empty keeps Continuous),
        /// transparency and visibility; GIPS creates its layers so (written from those callers, as the class had none).
        /// </summary>
        public GipsLayerDO(EvdaniaSystem system, string name, short colorIndex, bool createOnDemand, string lineType, short transparency, bool onOff)
            : this()
        {
            EvdaniaSystem = system;
            Name = name;
            ColorIndex = colorIndex;
            CreateOnDemand = createOnDemand;
            if (!string.IsNullOrEmpty(lineType))
                LineType = lineType;
            Transparency = transparency;
            OnOff = onOff;
        }

        public override int GetHelpId()
        {
            return 0;
        }

        /// <summary>
        /// Whether the layer is free: no object of the model refers to it (GIPS's layer dialogs show the references
        /// where it is used).
        /// </summary>
        public bool CheckVerwendung()
        {
            return ListRefs.Count == 0;
        }

        #region properties
        [DBModel("short")]
        [Description("Farbe")]
        [EvdaniaMetaData("GipsLayerDO_ColorIndex", -1, false, true, false, false, false, -1, true)]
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

        [DBModel("short")]
        [Description("Transparenz")]
        [EvdaniaMetaData("GipsLayerDO_Transparency", -1, false, true, false, false, false, -1, true)]
        public Int16 Transparency
        {
            get { return m_Transparency; }
            set
            {
                bool changed = false;
                if (value != m_Transparency)
                {
                    SetModified();
                    m_Transparency = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Transparency");
                    NotifyPropertyChanged("Transparency");
                    NotifyPropertyChangedFinished("Transparency");
                }
            }
        }

        [DBModel("bool")]
        [Description("Layer ein")]
        [EvdaniaMetaData("GipsLayerDO_OnOff", -1, false, true, false, false, false, -1, true)]
        public bool OnOff
        {
            get { return m_OnOff; }
            set
            {
                bool changed = false;
                if (value != m_OnOff)
                {
                    SetModified();
                    m_OnOff = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("OnOff");
                    NotifyPropertyChanged("OnOff");
                    NotifyPropertyChangedFinished("OnOff");
                }
            }
        }

        [DBModel("bool")]
        [Description("Layer gefroren")]
        [EvdaniaMetaData("GipsLayerDO_Freeze", -1, false, true, false, false, false, -1, true)]
        public bool Freeze
        {
            get { return m_Freeze; }
            set
            {
                bool changed = false;
                if (value != m_Freeze)
                {
                    SetModified();
                    m_Freeze = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Freeze");
                    NotifyPropertyChanged("Freeze");
                    NotifyPropertyChangedFinished("Freeze");
                }
            }
        }

        [DBModel("bool")]
        [Description("Layer gesperrt")]
        [EvdaniaMetaData("GipsLayerDO_Locked", -1, false, true, false, false, false, -1, true)]
        public bool Locked
        {
            get { return m_Locked; }
            set
            {
                bool changed = false;
                if (value != m_Locked)
                {
                    SetModified();
                    m_Locked = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Locked");
                    NotifyPropertyChanged("Locked");
                    NotifyPropertyChangedFinished("Locked");
                }
            }
        }

        [DBModel(255)]
        [Description("Linientyp")]
        [EvdaniaMetaData("GipsLayerDO_LineType", -1, false, true, false, false, false, 255, true)]
        public string LineType
        {
            get { return m_LineType; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_LineType)
                {
                    SetModified();
                    m_LineType = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("LineType");
                    NotifyPropertyChanged("LineType");
                    NotifyPropertyChangedFinished("LineType");
                }
            }
        }

        [DBModel("bool")]
        [Description("Layer erst bei Bedarf anlegen")]
        [EvdaniaMetaData("GipsLayerDO_CreateOnDemand", -1, false, true, false, false, false, -1, true)]
        public bool CreateOnDemand
        {
            get { return m_CreateOnDemand; }
            set
            {
                bool changed = false;
                if (value != m_CreateOnDemand)
                {
                    SetModified();
                    m_CreateOnDemand = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("CreateOnDemand");
                    NotifyPropertyChanged("CreateOnDemand");
                    NotifyPropertyChangedFinished("CreateOnDemand");
                }
            }
        }

        [DBModel(255)]
        [Description("Anzeigetext")]
        [EvdaniaMetaData("GipsLayerDO_DisplayText", -1, false, true, false, false, false, 255, true)]
        public string DisplayText
        {
            get { return m_DisplayText; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_DisplayText)
                {
                    SetModified();
                    m_DisplayText = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("DisplayText");
                    NotifyPropertyChanged("DisplayText");
                    NotifyPropertyChangedFinished("DisplayText");
                }
            }
        }

        [DBModel("Gips.Interface.Gips7Classes")]
        [Description("Objekttyp")]
        [EvdaniaMetaData("GipsLayerDO_Objekttyp", -1, false, true, false, false, false, -1, true)]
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

        #endregion

        #region DB methods
        protected override bool ResultOutput
        {
            get { return false; }
        }

        protected override bool ModelOutput
        {
            get { return true; }
        }

        protected override string ResultTable
        {
            get { return "GipsLayer"; }
        }

        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@Transparency"].Value = Transparency;
            command.Parameters["@OnOff"].Value = OnOff;
            command.Parameters["@Freeze"].Value = Freeze;
            command.Parameters["@Locked"].Value = Locked;
            command.Parameters["@LineType"].Value = LineType;
            command.Parameters["@CreateOnDemand"].Value = CreateOnDemand;
            command.Parameters["@DisplayText"].Value = DisplayText;
            command.Parameters["@Objekttyp"].Value = Objekttyp;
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

        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // Der Layer hat keine Ergebnisdaten; nur die Stammdaten werden geschrieben.
            if (typeof(DBAttributeTyp) != typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandStamm(command);
            }
        }

        protected override void Copy2Old()
        {
            m_ColorIndexOld = m_ColorIndex;
            m_TransparencyOld = m_Transparency;
            m_OnOffOld = m_OnOff;
            m_FreezeOld = m_Freeze;
            m_LockedOld = m_Locked;
            m_LineTypeOld = m_LineType;
            m_CreateOnDemandOld = m_CreateOnDemand;
            m_DisplayTextOld = m_DisplayText;
            m_ObjekttypOld = m_Objekttyp;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        protected override void CopyFromOld()
        {
            ColorIndex = m_ColorIndexOld;
            Transparency = m_TransparencyOld;
            OnOff = m_OnOffOld;
            Freeze = m_FreezeOld;
            Locked = m_LockedOld;
            LineType = m_LineTypeOld;
            CreateOnDemand = m_CreateOnDemandOld;
            DisplayText = m_DisplayTextOld;
            Objekttyp = m_ObjekttypOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }
        #endregion
    }
}
