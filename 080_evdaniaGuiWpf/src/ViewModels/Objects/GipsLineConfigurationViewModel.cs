using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using CommunityToolkit.Mvvm.ComponentModel;
using Gips.Interface;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.SourceGenerator.Annotations;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    /// <summary>
    /// ViewModel für die Verwendung in der Klasse <see cref=" GipsLineConfigurationDO" />. 
    /// Zusätzlich mit GipsLabelConfigurationViewModel-Objekten beschriftet.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
    internal partial class GipsLineConfigurationViewModel : GipsObjectConfigurationViewModelBase<GipsLineConfigurationDO>, IAddHandlingViewModel
    {
        [ObservableProperty]
        private bool _isEnabledFaktorProfilBreite;

        [ObservableProperty]
        private bool _isEnabledFixeProfilBreite;

        private GipsLabelConfigurationViewModel? _nameLabel;
        private GipsLabelConfigurationViewModel? _beschriftung1Label;
        private GipsLabelConfigurationViewModel? _beschriftung2Label;
        private GipsLabelConfigurationViewModel? _sohlhoeheLabel;
        private GipsLabelConfigurationViewModel? _infoBoxLabel;

        [ObservableProperty]
        private Visibility _visibilityBeschriftungName;

        [ObservableProperty]
        private Visibility _visibilityBeschriftung1;

        [ObservableProperty]
        private Visibility _visibilityBeschriftung2;

        [ObservableProperty]
        private Visibility _visibilityHaltung;

        public GipsLineConfigurationViewModel(EvdaniaSystem system, GipsLineConfigurationDO obj) : base(system, obj)
        {
            EditorManager = StaticEditorManagerHolder.EditorManager;
            SetProfilEnabledProperties();
            InitLabels();
            EvdaniaObjekt.PropertyChanged += EvdaniaObjekt_PropertyChanged;
        }

        private void EvdaniaObjekt_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(EvdaniaObjekt.Profil))
            {
                SetProfilEnabledProperties();
            }
        }

        private void SetProfilEnabledProperties()
        {
            switch (EvdaniaObjekt.Profil)
            {
                case EShowProfile.keineDarstellung:
                    IsEnabledFaktorProfilBreite = IsEnabledFixeProfilBreite = false;
                    break;
                case EShowProfile.fixeBreite:
                    IsEnabledFaktorProfilBreite = IsEnabledFixeProfilBreite = true;
                    break;
                case EShowProfile.Profilhoehe:
                    IsEnabledFixeProfilBreite = false;
                    IsEnabledFaktorProfilBreite = true;
                    break;
                case EShowProfile.Profilbreite:
                    IsEnabledFixeProfilBreite = false;
                    IsEnabledFaktorProfilBreite = true;
                    break;
            }
        }

        public override string HelpId
        {
            get
            {
                return EvdaniaHelpTopicId_Gesamt.GipsLinienKonfiguration;
            }
        }

        public GipsLabelConfigurationViewModel? NameLabel
        {
            get
            {
                return _nameLabel;
            }
            set
            {
                _nameLabel = value;
                OnPropertyChanged(nameof(NameLabel));
            }
        }

        public GipsLabelConfigurationViewModel? Beschriftung1Label
        {
            get
            {
                return _beschriftung1Label;
            }
            set
            {
                _beschriftung1Label = value;
                OnPropertyChanged(nameof(Beschriftung1Label));
            }
        }

        public GipsLabelConfigurationViewModel? Beschriftung2Label
        {
            get
            {
                return _beschriftung2Label;
            }
            set
            {
                _beschriftung2Label = value;
                OnPropertyChanged(nameof(Beschriftung2Label));
            }
        }

        public GipsLabelConfigurationViewModel? SohlhoeheLabel
        {
            get
            {
                return _sohlhoeheLabel;
            }
            set
            {
                _sohlhoeheLabel = value;
                OnPropertyChanged(nameof(SohlhoeheLabel));
            }
        }

        public GipsLabelConfigurationViewModel? InfoBoxLabel
        {
            get
            {
                return _infoBoxLabel;
            }
            set
            {
                _infoBoxLabel = value;
                OnPropertyChanged(nameof(InfoBoxLabel));
            }
        }

        private void InitLabels()
        {
            if (EvdaniaObjekt is null)
            {
                return;
            }

            List<GipsLabelConfigurationDO> list = EvdaniaObjekt.EvdaniaSystem.GetList<GipsLabelConfigurationDO>(ent => ent.ObjektkonfigurationId == EvdaniaObjekt.Id);

            GipsLabelConfigurationDO? labelDo = list.FirstOrDefault(ent => ent.Nr == 0);
            if (labelDo is not null)
            {
                NameLabel = new(EvdaniaObjekt.EvdaniaSystem, labelDo, EditorManager);
            }

            labelDo = list.FirstOrDefault(ent => ent.Nr == 1);
            if (labelDo is not null)
            {
                Beschriftung1Label = new(EvdaniaObjekt.EvdaniaSystem, labelDo, EditorManager);
            }

            if (EvdaniaObjekt.Objekttyp == Gips7Classes.RohrDO)
            {
                labelDo = list.FirstOrDefault(ent => ent.Nr == 2);
                if (labelDo is not null)
                {
                    Beschriftung2Label = new(EvdaniaObjekt.EvdaniaSystem, labelDo, EditorManager);
                }

                labelDo = list.FirstOrDefault(ent => ent.Nr == 4);
                if (labelDo is not null)
                {
                    SohlhoeheLabel = new(EvdaniaObjekt.EvdaniaSystem, labelDo, EditorManager);
                }

                labelDo = list.FirstOrDefault(ent => ent.Nr == 3);
                if (labelDo is not null)
                {
                    InfoBoxLabel = new(EvdaniaObjekt.EvdaniaSystem, labelDo, EditorManager);
                }
            }

            UpdateLabelVisibility();
        }

        private void UpdateLabelVisibility()
        {
            VisibilityBeschriftungName = NameLabel is not null ? Visibility.Visible : Visibility.Hidden;
            VisibilityBeschriftung1 = Beschriftung1Label is not null ? Visibility.Visible : Visibility.Hidden;
            VisibilityHaltung = EvdaniaObjekt.Objekttyp == Gips7Classes.RohrDO ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Fügt ein neues GipsLineConfigurationDO-Objekt hinzu.
        /// </summary>
        public void AddObject()
        {
            MessageBox.Show("Bitte nutzen Sie den Dialog \"Assistent Konfigurationen\" zum Hinzufügen einer neuen Konfiguration.");
        }

        /// <summary>
        /// Die Eigenschaft "Type" bzw. "Fliessrichtung" des Datenmodells.
        /// Enum für Grafische Elemente. (ELineType)
        /// </summary>
        public short Type
        {
            get
            {
                return EvdaniaObjekt.Type;
            }
            set
            {
                if (EvdaniaObjekt.Type != value)
                {
                    NotifyPropertyChangeStarted("Type");
                    EvdaniaObjekt.Type = value;
                    OnPropertyChanged("Type");
                    NotifyPropertyChangeFinished("Type");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "FlowDirectionArrow" bzw. "Fliessrichtungspfeil" des Datenmodells.
        /// </summary>
        public string? FlowDirectionArrow
        {
            get
            {
                return EvdaniaObjekt.FlowDirectionArrow;
            }
            set
            {
                if (EvdaniaObjekt.FlowDirectionArrow != value)
                {
                    NotifyPropertyChangeStarted("FlowDirectionArrow");
                    EvdaniaObjekt.FlowDirectionArrow = value;
                    OnPropertyChanged("FlowDirectionArrow");
                    NotifyPropertyChangeFinished("FlowDirectionArrow");
                }
            }
        }

        /// <summary>
        /// Die Referenz-Eigenschaft "FlowDirectionArrowRef" bzw. "Fliessrichtungspfeil" des Datenmodells.
        /// </summary>
        public GipsArrowConfigurationDO? FlowDirectionArrowRef
        {
            get
            {
                return EvdaniaObjekt.FlowDirectionArrowRef;
            }
            set
            {
                if (EvdaniaObjekt.FlowDirectionArrowRef != value)
                {
                    NotifyPropertyChangeStarted("FlowDirectionArrowRef");
                    EvdaniaObjekt.FlowDirectionArrowRef = value;
                    OnPropertyChanged("FlowDirectionArrowRef");
                    NotifyPropertyChangeFinished("FlowDirectionArrowRef");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "InclineArrow" bzw. "Gefaelle" des Datenmodells.
        /// </summary>
        public string? InclineArrow
        {
            get
            {
                return EvdaniaObjekt.InclineArrow;
            }
            set
            {
                if (EvdaniaObjekt.InclineArrow != value)
                {
                    NotifyPropertyChangeStarted("InclineArrow");
                    EvdaniaObjekt.InclineArrow = value;
                    OnPropertyChanged("InclineArrow");
                    NotifyPropertyChangeFinished("InclineArrow");
                }
            }
        }

        /// <summary>
        /// Die Referenz-Eigenschaft "InclineArrowRef" bzw. "Gefaelle" des Datenmodells.
        /// </summary>
        public GipsArrowConfigurationDO? InclineArrowRef
        {
            get
            {
                return EvdaniaObjekt.InclineArrowRef;
            }
            set
            {
                if (EvdaniaObjekt.InclineArrowRef != value)
                {
                    NotifyPropertyChangeStarted("InclineArrowRef");
                    EvdaniaObjekt.InclineArrowRef = value;
                    OnPropertyChanged("InclineArrowRef");
                    NotifyPropertyChangeFinished("InclineArrowRef");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "LayerFlowDirectionArrow" bzw. "LayerFliessrichtungspfeil" des Datenmodells.
        /// </summary>
        public string? LayerFlowDirectionArrow
        {
            get
            {
                return EvdaniaObjekt.LayerFlowDirectionArrow;
            }
            set
            {
                if (EvdaniaObjekt.LayerFlowDirectionArrow != value)
                {
                    NotifyPropertyChangeStarted("LayerFlowDirectionArrow");
                    EvdaniaObjekt.LayerFlowDirectionArrow = value;
                    OnPropertyChanged("LayerFlowDirectionArrow");
                    NotifyPropertyChangeFinished("LayerFlowDirectionArrow");
                }
            }
        }

        /// <summary>
        /// Die Referenz-Eigenschaft "LayerFlowDirectionArrowRef" bzw. "LayerFliessrichtungspfeil" des Datenmodells.
        /// </summary>
        public GipsLayerDO? LayerFlowDirectionArrowRef
        {
            get
            {
                return EvdaniaObjekt.LayerFlowDirectionArrowRef;
            }
            set
            {
                if (EvdaniaObjekt.LayerFlowDirectionArrowRef != value)
                {
                    NotifyPropertyChangeStarted("LayerFlowDirectionArrowRef");
                    EvdaniaObjekt.LayerFlowDirectionArrowRef = value;
                    OnPropertyChanged("LayerFlowDirectionArrowRef");
                    NotifyPropertyChangeFinished("LayerFlowDirectionArrowRef");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "LayerInclineArrow" bzw. "LayerGefaelle" des Datenmodells.
        /// </summary>
        public string? LayerInclineArrow
        {
            get
            {
                return EvdaniaObjekt.LayerInclineArrow;
            }
            set
            {
                if (EvdaniaObjekt.LayerInclineArrow != value)
                {
                    NotifyPropertyChangeStarted("LayerInclineArrow");
                    EvdaniaObjekt.LayerInclineArrow = value;
                    OnPropertyChanged("LayerInclineArrow");
                    NotifyPropertyChangeFinished("LayerInclineArrow");
                }
            }
        }

        /// <summary>
        /// Die Referenz-Eigenschaft "LayerInclineArrowRef" bzw. "LayerGefaelle" des Datenmodells.
        /// </summary>
        public GipsLayerDO? LayerInclineArrowRef
        {
            get
            {
                return EvdaniaObjekt.LayerInclineArrowRef;
            }
            set
            {
                if (EvdaniaObjekt.LayerInclineArrowRef != value)
                {
                    NotifyPropertyChangeStarted("LayerInclineArrowRef");
                    EvdaniaObjekt.LayerInclineArrowRef = value;
                    OnPropertyChanged("LayerInclineArrowRef");
                    NotifyPropertyChangeFinished("LayerInclineArrowRef");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "FixeProfilBreite" des Datenmodells.
        /// </summary>
        public double? FixeProfilBreite
        {
            get
            {
                return EvdaniaObjekt.FixeProfilBreite;
            }
            set
            {
                if (EvdaniaObjekt.FixeProfilBreite != value)
                {
                    NotifyPropertyChangeStarted("FixeProfilBreite");
                    EvdaniaObjekt.FixeProfilBreite = value;
                    OnPropertyChanged("FixeProfilBreite");
                    NotifyPropertyChangeFinished("FixeProfilBreite");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "SohlhoeheBedingung" des Datenmodells.
        /// </summary>
        public bool SohlhoeheBedingung
        {
            get
            {
                return EvdaniaObjekt.SohlhoeheBedingung;
            }
            set
            {
                if (EvdaniaObjekt.SohlhoeheBedingung != value)
                {
                    NotifyPropertyChangeStarted("SohlhoeheBedingung");
                    EvdaniaObjekt.SohlhoeheBedingung = value;
                    OnPropertyChanged("SohlhoeheBedingung");
                    NotifyPropertyChangeFinished("SohlhoeheBedingung");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "Gefaelleangabe" des Datenmodells.
        /// Enum für Grafische Elemente. (EGipsGefaelleAngabe)
        /// </summary>
        public EGipsGefaelleAngabe Gefaelleangabe
        {
            get
            {
                return EvdaniaObjekt.Gefaelleangabe;
            }
            set
            {
                if (EvdaniaObjekt.Gefaelleangabe != value)
                {
                    NotifyPropertyChangeStarted("Gefaelleangabe");
                    EvdaniaObjekt.Gefaelleangabe = value;
                    OnPropertyChanged("Gefaelleangabe");
                    NotifyPropertyChangeFinished("Gefaelleangabe");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "NachkommaLaenge" des Datenmodells.
        /// </summary>
        public short NachkommaLaenge
        {
            get
            {
                return EvdaniaObjekt.NachkommaLaenge;
            }
            set
            {
                if (EvdaniaObjekt.NachkommaLaenge != value)
                {
                    NotifyPropertyChangeStarted("NachkommaLaenge");
                    EvdaniaObjekt.NachkommaLaenge = value;
                    OnPropertyChanged("NachkommaLaenge");
                    NotifyPropertyChangeFinished("NachkommaLaenge");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "NachkommaGefaelle" des Datenmodells.
        /// </summary>
        public short NachkommaGefaelle
        {
            get
            {
                return EvdaniaObjekt.NachkommaGefaelle;
            }
            set
            {
                if (EvdaniaObjekt.NachkommaGefaelle != value)
                {
                    NotifyPropertyChangeStarted("NachkommaGefaelle");
                    EvdaniaObjekt.NachkommaGefaelle = value;
                    OnPropertyChanged("NachkommaGefaelle");
                    NotifyPropertyChangeFinished("NachkommaGefaelle");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "Profil" des Datenmodells.
        /// Enum für Grafische Elemente. (EShowProfile)
        /// </summary>
        public EShowProfile Profil
        {
            get
            {
                return EvdaniaObjekt.Profil;
            }
            set
            {
                if (EvdaniaObjekt.Profil != value)
                {
                    NotifyPropertyChangeStarted("Profil");
                    EvdaniaObjekt.Profil = value;
                    OnPropertyChanged("Profil");
                    NotifyPropertyChangeFinished("Profil");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "LayerProfil" des Datenmodells.
        /// </summary>
        public string? LayerProfil
        {
            get
            {
                return EvdaniaObjekt.LayerProfil;
            }
            set
            {
                if (EvdaniaObjekt.LayerProfil != value)
                {
                    NotifyPropertyChangeStarted("LayerProfil");
                    EvdaniaObjekt.LayerProfil = value;
                    OnPropertyChanged("LayerProfil");
                    NotifyPropertyChangeFinished("LayerProfil");
                }
            }
        }

        /// <summary>
        /// Die Referenz-Eigenschaft "LayerProfilRef" des Datenmodells.
        /// </summary>
        public GipsLayerDO? LayerProfilRef
        {
            get
            {
                return EvdaniaObjekt.LayerProfilRef;
            }
            set
            {
                if (EvdaniaObjekt.LayerProfilRef != value)
                {
                    NotifyPropertyChangeStarted("LayerProfilRef");
                    EvdaniaObjekt.LayerProfilRef = value;
                    OnPropertyChanged("LayerProfilRef");
                    NotifyPropertyChangeFinished("LayerProfilRef");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "LayerSohlhoehe" des Datenmodells.
        /// </summary>
        public string? LayerSohlhoehe
        {
            get
            {
                return EvdaniaObjekt.LayerSohlhoehe;
            }
            set
            {
                if (EvdaniaObjekt.LayerSohlhoehe != value)
                {
                    NotifyPropertyChangeStarted("LayerSohlhoehe");
                    EvdaniaObjekt.LayerSohlhoehe = value;
                    OnPropertyChanged("LayerSohlhoehe");
                    NotifyPropertyChangeFinished("LayerSohlhoehe");
                }
            }
        }

        /// <summary>
        /// Die Referenz-Eigenschaft "LayerSohlhoeheRef" des Datenmodells.
        /// </summary>
        public GipsLayerDO? LayerSohlhoeheRef
        {
            get
            {
                return EvdaniaObjekt.LayerSohlhoeheRef;
            }
            set
            {
                if (EvdaniaObjekt.LayerSohlhoeheRef != value)
                {
                    NotifyPropertyChangeStarted("LayerSohlhoeheRef");
                    EvdaniaObjekt.LayerSohlhoeheRef = value;
                    OnPropertyChanged("LayerSohlhoeheRef");
                    NotifyPropertyChangeFinished("LayerSohlhoeheRef");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "FaktorProfilBreite" des Datenmodells.
        /// </summary>
        public double FaktorProfilBreite
        {
            get
            {
                return EvdaniaObjekt.FaktorProfilBreite;
            }
            set
            {
                if (EvdaniaObjekt.FaktorProfilBreite != value)
                {
                    NotifyPropertyChangeStarted("FaktorProfilBreite");
                    EvdaniaObjekt.FaktorProfilBreite = value;
                    OnPropertyChanged("FaktorProfilBreite");
                    NotifyPropertyChangeFinished("FaktorProfilBreite");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "LineTypeScale" des Datenmodells.
        /// </summary>
        public double LineTypeScale
        {
            get
            {
                return EvdaniaObjekt.LineTypeScale;
            }
            set
            {
                if (EvdaniaObjekt.LineTypeScale != value)
                {
                    NotifyPropertyChangeStarted("LineTypeScale");
                    EvdaniaObjekt.LineTypeScale = value;
                    OnPropertyChanged("LineTypeScale");
                    NotifyPropertyChangeFinished("LineTypeScale");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "LineType" des Datenmodells.
        /// Enum für Grafische Elemente. (ELineTypes)
        /// </summary>
        public string LineType
        {
            get
            {
                return EvdaniaObjekt.LineType;
            }
            set
            {
                if (EvdaniaObjekt.LineType != value)
                {
                    NotifyPropertyChangeStarted("LineType");
                    EvdaniaObjekt.LineType = value;
                    OnPropertyChanged("LineType");
                    NotifyPropertyChangeFinished("LineType");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "ProfilColorIndex" bzw. "ProfilFarbindex" des Datenmodells.
        /// Enum für Grafische Elemente. (ColorIndex)
        /// </summary>
        public short ProfilColorIndex
        {
            get
            {
                return EvdaniaObjekt.ProfilColorIndex;
            }
            set
            {
                if (EvdaniaObjekt.ProfilColorIndex != value)
                {
                    NotifyPropertyChangeStarted("ProfilColorIndex");
                    EvdaniaObjekt.ProfilColorIndex = value;
                    OnPropertyChanged("ProfilColorIndex");
                    NotifyPropertyChangeFinished("ProfilColorIndex");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "InfoboxRahmen" des Datenmodells.
        /// </summary>
        public bool InfoboxRahmen
        {
            get
            {
                return EvdaniaObjekt.InfoboxRahmen;
            }
            set
            {
                if (EvdaniaObjekt.InfoboxRahmen != value)
                {
                    NotifyPropertyChangeStarted("InfoboxRahmen");
                    EvdaniaObjekt.InfoboxRahmen = value;
                    OnPropertyChanged("InfoboxRahmen");
                    NotifyPropertyChangeFinished("InfoboxRahmen");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "ShowInclineArrowAlways" bzw. "GefaellepfeilImmerZeigen" des Datenmodells.
        /// </summary>
        public bool ShowInclineArrowAlways
        {
            get
            {
                return EvdaniaObjekt.ShowInclineArrowAlways;
            }
            set
            {
                if (EvdaniaObjekt.ShowInclineArrowAlways != value)
                {
                    NotifyPropertyChangeStarted("ShowInclineArrowAlways");
                    EvdaniaObjekt.ShowInclineArrowAlways = value;
                    OnPropertyChanged("ShowInclineArrowAlways");
                    NotifyPropertyChangeFinished("ShowInclineArrowAlways");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "LineObjekttyp" des Datenmodells.
        /// Enum für Grafische Elemente. (ELineConfigObjekttyp)
        /// </summary>
        public ELineConfigObjekttyp LineObjekttyp
        {
            get
            {
                return EvdaniaObjekt.LineObjekttyp;
            }
            set
            {
                if (EvdaniaObjekt.LineObjekttyp != value)
                {
                    NotifyPropertyChangeStarted("LineObjekttyp");
                    EvdaniaObjekt.LineObjekttyp = value;
                    OnPropertyChanged("LineObjekttyp");
                    NotifyPropertyChangeFinished("LineObjekttyp");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "Objekttyp" des Datenmodells.
        /// </summary>
        public Gips7Classes Objekttyp
        {
            get
            {
                return EvdaniaObjekt.Objekttyp;
            }
            set
            {
                if (EvdaniaObjekt.Objekttyp != value)
                {
                    NotifyPropertyChangeStarted("Objekttyp");
                    EvdaniaObjekt.Objekttyp = value;
                    OnPropertyChanged("Objekttyp");
                    NotifyPropertyChangeFinished("Objekttyp");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "Layer" des Datenmodells.
        /// </summary>
        public string Layer
        {
            get
            {
                return EvdaniaObjekt.Layer;
            }
            set
            {
                if (EvdaniaObjekt.Layer != value)
                {
                    NotifyPropertyChangeStarted("Layer");
                    EvdaniaObjekt.Layer = value;
                    OnPropertyChanged("Layer");
                    NotifyPropertyChangeFinished("Layer");
                }
            }
        }

        /// <summary>
        /// Die Referenz-Eigenschaft "LayerRef" des Datenmodells.
        /// </summary>
        public GipsLayerDO? LayerRef
        {
            get
            {
                return EvdaniaObjekt.LayerRef;
            }
            set
            {
                if (EvdaniaObjekt.LayerRef != value)
                {
                    NotifyPropertyChangeStarted("LayerRef");
                    EvdaniaObjekt.LayerRef = value;
                    OnPropertyChanged("LayerRef");
                    NotifyPropertyChangeFinished("LayerRef");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "ColorIndex" bzw. "Farbindex" des Datenmodells.
        /// Enum für Grafische Elemente. (ColorIndex)
        /// </summary>
        public short ColorIndex
        {
            get
            {
                return EvdaniaObjekt.ColorIndex;
            }
            set
            {
                if (EvdaniaObjekt.ColorIndex != value)
                {
                    NotifyPropertyChangeStarted("ColorIndex");
                    EvdaniaObjekt.ColorIndex = value;
                    OnPropertyChanged("ColorIndex");
                    NotifyPropertyChangeFinished("ColorIndex");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "HasChanged" des Datenmodells.
        /// </summary>
        public bool HasChanged
        {
            get
            {
                return EvdaniaObjekt.HasChanged;
            }
            set
            {
                if (EvdaniaObjekt.HasChanged != value)
                {
                    NotifyPropertyChangeStarted("HasChanged");
                    EvdaniaObjekt.HasChanged = value;
                    OnPropertyChanged("HasChanged");
                    NotifyPropertyChangeFinished("HasChanged");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "LastModified" des Datenmodells.
        /// </summary>
        public DateTime LastModified
        {
            get
            {
                return EvdaniaObjekt.LastModified;
            }
            set
            {
                if (EvdaniaObjekt.LastModified != value)
                {
                    NotifyPropertyChangeStarted("LastModified");
                    EvdaniaObjekt.LastModified = value;
                    OnPropertyChanged("LastModified");
                    NotifyPropertyChangeFinished("LastModified");
                }
            }
        }

        /// <summary>
        /// Die Eigenschaft "StateModelDB" des Datenmodells.
        /// Statusbeschreibung des Objekts als Enum, Interpretation des Integer State.
        /// </summary>
        public BaseEntity.ERecordState StateModelDB
        {
            get
            {
                return EvdaniaObjekt.StateModelDB;
            }
        }

        /// <summary>
        /// Die Eigenschaft "Objektart" des Datenmodells.
        /// </summary>
        public string? Objektart
        {
            get
            {
                return EvdaniaObjekt.Objektart;
            }
        }

        /// <summary>
        /// Die Eigenschaft "PendingChange" des Datenmodells.
        /// </summary>
        public AcceptPendingChangeHandler? PendingChange
        {
            get
            {
                return EvdaniaObjekt.PendingChange;
            }
            set
            {
                if (EvdaniaObjekt.PendingChange != value)
                {
                    NotifyPropertyChangeStarted("PendingChange");
                    EvdaniaObjekt.PendingChange = value;
                    OnPropertyChanged("PendingChange");
                    NotifyPropertyChangeFinished("PendingChange");
                }
            }
        }
    }
}
