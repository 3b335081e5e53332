using CommunityToolkit.Mvvm.ComponentModel;
using evdania.Gui.Wpf.Properties;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace evdania.Gui.Wpf.ViewModels.Objects;

[GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
internal partial class NotizViewModel : ObjectsViewModelBase<NotizDO>
{
    [ObservableProperty]
    private string? _noteHeaderText1 = Resources.Notiz1;

    [ObservableProperty]
    private string? _noteHeaderText2 = Resources.Notiz2;

    public NotizViewModel(EvdaniaSystem system, NotizDO evdaniaObjekt) : base(system, evdaniaObjekt)
    {
        HeaderConfiguration.ShowCommentField = false;
        InitHeaderTexts();
    }

    protected override void StartAssignment(string propertyName)
    {
        switch (propertyName)
        {
            case nameof(Element):
                CustomActions.StartAssignment<EvdaniaObjektDO>((entity) =>
                {
                    EvdaniaObjekt.ElementRef = entity;
                });
                break;
        }
    }

    protected override void OnEntityPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        base.OnEntityPropertyChanged(sender, e);

        if (e.PropertyName == nameof(Typ))
        {
            InitHeaderTexts();
        }
    }

    private void InitHeaderTexts()
    {
        switch (Typ)
        {
            case Evdania.Extran.Simulation.ENotizTyp.Frage:
                NoteHeaderText1 = Resources.Frage;
                NoteHeaderText2 = Resources.Antwort;
                break;
            case Evdania.Extran.Simulation.ENotizTyp.Info:
            case Evdania.Extran.Simulation.ENotizTyp.Anmerkung:
            case Evdania.Extran.Simulation.ENotizTyp.Massnahme:
            default:
                NoteHeaderText1 = Resources.Notiz1;
                NoteHeaderText2 = Resources.Notiz2;
                break;
        }
    }

    public override string HelpId => EvdaniaHelpTopicId_HystemExtran.NotizDefinieren;
    #region Auto properties

    public long? GipsObjectExt_Handle
    {
        get => EvdaniaObjekt.GipsObjectExt_Handle;
        set
        {
            if (EvdaniaObjekt.GipsObjectExt_Handle != value)
            {
                NotifyPropertyChangeStarted("GipsObjectExt_Handle");
                EvdaniaObjekt.GipsObjectExt_Handle = value;
                OnPropertyChanged("GipsObjectExt_Handle");
                NotifyPropertyChangeFinished("GipsObjectExt_Handle");
            }
        }
    }

    public string GipsObjectExt_Configuration => EvdaniaObjekt.GipsObjectExt_Configuration;

    public bool GipsObjectExt_Redraw
    {
        get => EvdaniaObjekt.GipsObjectExt_Redraw;
        set
        {
            if (EvdaniaObjekt.GipsObjectExt_Redraw != value)
            {
                NotifyPropertyChangeStarted("GipsObjectExt_Redraw");
                EvdaniaObjekt.GipsObjectExt_Redraw = value;
                OnPropertyChanged("GipsObjectExt_Redraw");
                NotifyPropertyChangeFinished("GipsObjectExt_Redraw");
            }
        }
    }

    public int? GipsObjectExt_ConfigurationId
    {
        get => EvdaniaObjekt.GipsObjectExt_ConfigurationId;
        set
        {
            if (EvdaniaObjekt.GipsObjectExt_ConfigurationId != value)
            {
                NotifyPropertyChangeStarted("GipsObjectExt_ConfigurationId");
                EvdaniaObjekt.GipsObjectExt_ConfigurationId = value;
                OnPropertyChanged("GipsObjectExt_ConfigurationId");
                NotifyPropertyChangeFinished("GipsObjectExt_ConfigurationId");
            }
        }
    }

    public GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj
    {
        get => EvdaniaObjekt.GipsObjectExt_ConfigurationObj;
        set
        {
            if (EvdaniaObjekt.GipsObjectExt_ConfigurationObj != value)
            {
                NotifyPropertyChangeStarted("GipsObjectExt_ConfigurationObj");
                EvdaniaObjekt.GipsObjectExt_ConfigurationObj = value;
                OnPropertyChanged("GipsObjectExt_ConfigurationObj");
                NotifyPropertyChangeFinished("GipsObjectExt_ConfigurationObj");
            }
        }
    }

    public short? GipsObjectExt_ColorIndex
    {
        get => EvdaniaObjekt.GipsObjectExt_ColorIndex;
        set
        {
            if (EvdaniaObjekt.GipsObjectExt_ColorIndex != value)
            {
                NotifyPropertyChangeStarted("GipsObjectExt_ColorIndex");
                EvdaniaObjekt.GipsObjectExt_ColorIndex = value;
                OnPropertyChanged("GipsObjectExt_ColorIndex");
                NotifyPropertyChangeFinished("GipsObjectExt_ColorIndex");
            }
        }
    }

    public bool GipsObjectExt_ZusatzInfo
    {
        get => EvdaniaObjekt.GipsObjectExt_ZusatzInfo;
        set
        {
            if (EvdaniaObjekt.GipsObjectExt_ZusatzInfo != value)
            {
                NotifyPropertyChangeStarted("GipsObjectExt_ZusatzInfo");
                EvdaniaObjekt.GipsObjectExt_ZusatzInfo = value;
                OnPropertyChanged("GipsObjectExt_ZusatzInfo");
                NotifyPropertyChangeFinished("GipsObjectExt_ZusatzInfo");
            }
        }
    }

    public string GipsObjectExt_ZusatzInfo2
    {
        get => EvdaniaObjekt.GipsObjectExt_ZusatzInfo2;
        set
        {
            if (EvdaniaObjekt.GipsObjectExt_ZusatzInfo2 != value)
            {
                NotifyPropertyChangeStarted("GipsObjectExt_ZusatzInfo2");
                EvdaniaObjekt.GipsObjectExt_ZusatzInfo2 = value;
                OnPropertyChanged("GipsObjectExt_ZusatzInfo2");
                NotifyPropertyChangeFinished("GipsObjectExt_ZusatzInfo2");
            }
        }
    }

    public long? GipsObjectExt_LastHandle
    {
        get => EvdaniaObjekt.GipsObjectExt_LastHandle;
        set
        {
            if (EvdaniaObjekt.GipsObjectExt_LastHandle != value)
            {
                NotifyPropertyChangeStarted("GipsObjectExt_LastHandle");
                EvdaniaObjekt.GipsObjectExt_LastHandle = value;
                OnPropertyChanged("GipsObjectExt_LastHandle");
                NotifyPropertyChangeFinished("GipsObjectExt_LastHandle");
            }
        }
    }

    public NetTopologySuite.Geometries.Point Geometry
    {
        get => EvdaniaObjekt.Geometry;
        set
        {
            if (EvdaniaObjekt.Geometry != value)
            {
                NotifyPropertyChangeStarted("Geometry");
                EvdaniaObjekt.Geometry = value;
                OnPropertyChanged("Geometry");
                NotifyPropertyChangeFinished("Geometry");
            }
        }
    }

    public string Elementtyp
    {
        get => EvdaniaObjekt.Elementtyp;
        set
        {
            if (EvdaniaObjekt.Elementtyp != value)
            {
                NotifyPropertyChangeStarted("Elementtyp");
                EvdaniaObjekt.Elementtyp = value;
                OnPropertyChanged("Elementtyp");
                NotifyPropertyChangeFinished("Elementtyp");
            }
        }
    }

    public string Element
    {
        get => EvdaniaObjekt.Element;
        set
        {
            if (EvdaniaObjekt.Element != value)
            {
                NotifyPropertyChangeStarted("Element");
                EvdaniaObjekt.Element = value;
                OnPropertyChanged("Element");
                NotifyPropertyChangeFinished("Element");
            }
        }
    }

    public EvdaniaObjektDO ElementRef
    {
        get => EvdaniaObjekt.ElementRef;
        set
        {
            if (EvdaniaObjekt.ElementRef != value)
            {
                NotifyPropertyChangeStarted("ElementRef");
                EvdaniaObjekt.ElementRef = value;
                OnPropertyChanged("ElementRef");
                NotifyPropertyChangeFinished("ElementRef");
            }
        }
    }

    public string ElementtypDisplay
    {
        get => EvdaniaObjekt.ElementtypDisplay;
        set
        {
            if (EvdaniaObjekt.ElementtypDisplay != value)
            {
                NotifyPropertyChangeStarted("ElementtypDisplay");
                EvdaniaObjekt.ElementtypDisplay = value;
                OnPropertyChanged("ElementtypDisplay");
                NotifyPropertyChangeFinished("ElementtypDisplay");
            }
        }
    }

    public Evdania.Extran.Simulation.ENotizTyp Typ
    {
        get => EvdaniaObjekt.Typ;
        set
        {
            if (EvdaniaObjekt.Typ != value)
            {
                NotifyPropertyChangeStarted("Typ");
                EvdaniaObjekt.Typ = value;
                OnPropertyChanged("Typ");
                NotifyPropertyChangeFinished("Typ");
            }
        }
    }

    public bool? Erledigt
    {
        get => EvdaniaObjekt.Erledigt;
        set
        {
            if (EvdaniaObjekt.Erledigt != value)
            {
                NotifyPropertyChangeStarted("Erledigt");
                EvdaniaObjekt.Erledigt = value;
                OnPropertyChanged("Erledigt");
                NotifyPropertyChangeFinished("Erledigt");
            }
        }
    }

    public bool IstSchnelleNotiz
    {
        get => EvdaniaObjekt.IstSchnelleNotiz;
        set
        {
            if (EvdaniaObjekt.IstSchnelleNotiz != value)
            {
                NotifyPropertyChangeStarted("IstSchnelleNotiz");
                EvdaniaObjekt.IstSchnelleNotiz = value;
                OnPropertyChanged("IstSchnelleNotiz");
                NotifyPropertyChangeFinished("IstSchnelleNotiz");
            }
        }
    }

    public string TextKommentar1
    {
        get => EvdaniaObjekt.TextKommentar1;
        set
        {
            if (EvdaniaObjekt.TextKommentar1 != value)
            {
                NotifyPropertyChangeStarted("TextKommentar1");
                EvdaniaObjekt.TextKommentar1 = value;
                OnPropertyChanged("TextKommentar1");
                NotifyPropertyChangeFinished("TextKommentar1");
            }
        }
    }

    public string TextKommentar2
    {
        get => EvdaniaObjekt.TextKommentar2;
        set
        {
            if (EvdaniaObjekt.TextKommentar2 != value)
            {
                NotifyPropertyChangeStarted("TextKommentar2");
                EvdaniaObjekt.TextKommentar2 = value;
                OnPropertyChanged("TextKommentar2");
                NotifyPropertyChangeFinished("TextKommentar2");
            }
        }
    }

    public DateTime DatumKommentar1
    {
        get => EvdaniaObjekt.DatumKommentar1;
        set
        {
            if (EvdaniaObjekt.DatumKommentar1 != value)
            {
                NotifyPropertyChangeStarted("DatumKommentar1");
                EvdaniaObjekt.DatumKommentar1 = value;
                OnPropertyChanged("DatumKommentar1");
                NotifyPropertyChangeFinished("DatumKommentar1");
            }
        }
    }

    public DateTime DatumKommentar2
    {
        get => EvdaniaObjekt.DatumKommentar2;
        set
        {
            if (EvdaniaObjekt.DatumKommentar2 != value)
            {
                NotifyPropertyChangeStarted("DatumKommentar2");
                EvdaniaObjekt.DatumKommentar2 = value;
                OnPropertyChanged("DatumKommentar2");
                NotifyPropertyChangeFinished("DatumKommentar2");
            }
        }
    }

    public string BearbeiterKommentar1
    {
        get => EvdaniaObjekt.BearbeiterKommentar1;
        set
        {
            if (EvdaniaObjekt.BearbeiterKommentar1 != value)
            {
                NotifyPropertyChangeStarted("BearbeiterKommentar1");
                EvdaniaObjekt.BearbeiterKommentar1 = value;
                OnPropertyChanged("BearbeiterKommentar1");
                NotifyPropertyChangeFinished("BearbeiterKommentar1");
            }
        }
    }

    public string BearbeiterKommentar2
    {
        get => EvdaniaObjekt.BearbeiterKommentar2;
        set
        {
            if (EvdaniaObjekt.BearbeiterKommentar2 != value)
            {
                NotifyPropertyChangeStarted("BearbeiterKommentar2");
                EvdaniaObjekt.BearbeiterKommentar2 = value;
                OnPropertyChanged("BearbeiterKommentar2");
                NotifyPropertyChangeFinished("BearbeiterKommentar2");
            }
        }
    }

    public bool ErledigtNot0
    {
        get => EvdaniaObjekt.ErledigtNot0;
        set
        {
            if (EvdaniaObjekt.ErledigtNot0 != value)
            {
                NotifyPropertyChangeStarted("ErledigtNot0");
                EvdaniaObjekt.ErledigtNot0 = value;
                OnPropertyChanged("ErledigtNot0");
                NotifyPropertyChangeFinished("ErledigtNot0");
            }
        }
    }

    public DateTime? DatumKommentar1Nullable
    {
        get => EvdaniaObjekt.DatumKommentar1Nullable;
        set
        {
            if (EvdaniaObjekt.DatumKommentar1Nullable != value)
            {
                NotifyPropertyChangeStarted("DatumKommentar1Nullable");
                EvdaniaObjekt.DatumKommentar1Nullable = value;
                OnPropertyChanged("DatumKommentar1Nullable");
                NotifyPropertyChangeFinished("DatumKommentar1Nullable");
            }
        }
    }

    public DateTime? DatumKommentar2Nullable
    {
        get => EvdaniaObjekt.DatumKommentar2Nullable;
        set
        {
            if (EvdaniaObjekt.DatumKommentar2Nullable != value)
            {
                NotifyPropertyChangeStarted("DatumKommentar2Nullable");
                EvdaniaObjekt.DatumKommentar2Nullable = value;
                OnPropertyChanged("DatumKommentar2Nullable");
                NotifyPropertyChangeFinished("DatumKommentar2Nullable");
            }
        }
    }

    public double? XKoordinate
    {
        get => EvdaniaObjekt.XKoordinate;
        set
        {
            if (EvdaniaObjekt.XKoordinate != value)
            {
                NotifyPropertyChangeStarted("XKoordinate");
                EvdaniaObjekt.XKoordinate = value;
                OnPropertyChanged("XKoordinate");
                NotifyPropertyChangeFinished("XKoordinate");
            }
        }
    }

    public double? YKoordinate
    {
        get => EvdaniaObjekt.YKoordinate;
        set
        {
            if (EvdaniaObjekt.YKoordinate != value)
            {
                NotifyPropertyChangeStarted("YKoordinate");
                EvdaniaObjekt.YKoordinate = value;
                OnPropertyChanged("YKoordinate");
                NotifyPropertyChangeFinished("YKoordinate");
            }
        }
    }

    public int? Color
    {
        get => EvdaniaObjekt.Color;
        set
        {
            if (EvdaniaObjekt.Color != value)
            {
                NotifyPropertyChangeStarted("Color");
                EvdaniaObjekt.Color = value;
                OnPropertyChanged("Color");
                NotifyPropertyChangeFinished("Color");
            }
        }
    }

    public Color? DisplayColor => EvdaniaObjekt.DisplayColor;

    public short? ColorIndex
    {
        get => EvdaniaObjekt.ColorIndex;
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

    public bool Visible
    {
        get => EvdaniaObjekt.Visible;
        set
        {
            if (EvdaniaObjekt.Visible != value)
            {
                NotifyPropertyChangeStarted("Visible");
                EvdaniaObjekt.Visible = value;
                OnPropertyChanged("Visible");
                NotifyPropertyChangeFinished("Visible");
            }
        }
    }

    public string ColorLayerName
    {
        get => EvdaniaObjekt.ColorLayerName;
        set
        {
            if (EvdaniaObjekt.ColorLayerName != value)
            {
                NotifyPropertyChangeStarted("ColorLayerName");
                EvdaniaObjekt.ColorLayerName = value;
                OnPropertyChanged("ColorLayerName");
                NotifyPropertyChangeFinished("ColorLayerName");
            }
        }
    }

    public DateTime LastModified
    {
        get => EvdaniaObjekt.LastModified;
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

    public BaseEntity.ERecordState StateModelDB => EvdaniaObjekt.StateModelDB;

    public string Objektart => EvdaniaObjekt.Objektart;

    public AcceptPendingChangeHandler PendingChange
    {
        get => EvdaniaObjekt.PendingChange;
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


    #endregion
}
