using CommunityToolkit.Mvvm.Input;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data.Common;
using System.Windows;
using System.Windows.Input;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using NetTopologySuite.Geometries;

namespace evdania.Gui.Wpf.ViewModels.Objects;

[GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
internal partial class EinzelflaecheViewModel : ObjectsViewModelBase<FlaecheDO>
{
    public EinzelflaecheViewModel(EvdaniaSystem system, FlaecheDO evdaniaObjekt)
        : base(system, evdaniaObjekt)
    {

    }

    public override string HelpId
    {
        get { return Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.FlaechenDefinieren; }
    }

    protected override void StartAssignment(string propertyName)
    {
        if (propertyName == "Haltung")
        {
            CustomActions.StartAssignment<RohrDO>(delegate(RohrDO entity) 
            { 
                EvdaniaObjekt.HaltungRef = entity;
            });
        }
        else if (propertyName == "Regenwasserbehandlung")
        {
            CustomActions.StartAssignment<RegenwasserbehandlungDO>(delegate(RegenwasserbehandlungDO entity) 
            { 
                EvdaniaObjekt.RegenwasserbehandlungRef = entity;
            });
        }
        else if (propertyName == "Einzelflaeche")
        {
            CustomActions.StartAssignment<FlaecheDO>(delegate(FlaecheDO entity) 
            { 
                EvdaniaObjekt.EinzelflaecheRef = entity;
            });
        }
    }

    public Visibility VisibiltyButtonAssistent
    {
        get
        {
            return ((_system?.IsGips != true && _system?.IsFogPro != true)? Visibility.Visible : Visibility.Collapsed);
        }
    }

    public bool IsFlurstueckflaeche
    {
        get
        {
            return EvdaniaObjekt.FlurstueckRef != null;
        }
    }

    public bool IsNotFlurstueckflaeche
    {
        get
        {
            return EvdaniaObjekt.FlurstueckRef == null;
        }
    }
   
    public bool IsNotFlurstueckflaecheBefestigungungsgrad
    {
        get
        {
            FlurstueckDO flstk = EvdaniaObjekt.FlurstueckRef;
            if (flstk == null)
            {
                return true;
            }
            else if (flstk.Typ == EFlurstueckTyp.Befestigungsgrad)
            {
                return false;
            }
            return true;
        }
    }

    public string GroupboxHeaderFlurstueck
    {
        get
        {
            FlurstueckDO flstk = EvdaniaObjekt.FlurstueckRef;
            if (flstk?.Typ == EFlurstueckTyp.Befestigungsgrad)
            {
                return "Flurstück(Befestistungsgrad)";
            }
            return "Flurstück(Einzelflächen)"; 
        }
    }

    public Visibility PickPolylineButtonVisibility
    {
        get
        {
            if ((_system?.IsGips != true || IsFlurstueckflaeche == true))
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }
    }

    protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        base.OnEntityPropertyChanged(sender, e);
    }

	#region Commands

    public RelayCommand AssistantCommand
	{
		get
		{
			return new RelayCommand(StartAssistant);
		}
	}

    private void StartAssistant()
    {
        using (GetUserInteractionToken(Properties.Resources.AssistentAbflusskonzentrationsparameter))
        {
            EditorManager.ShowModalAssistDialog(EAssistantType.Abflusskonzentrationsparameter);
        }        
    }

    [RelayCommand]
    private void StiftFlaeche()
    {
        var owner = _netzansichtOwner as IGipsNetzansichtOwner;
        owner?.SetPolygonGeometry(_evdaniaObjekt);
    }

    [RelayCommand]
    private void SelectCoordinates()
    {
        EditorManager?.CoordinatePicker?.PickCoordinates(
           _evdaniaObjekt.GeomSchwerpunktXKoordinate,
           _evdaniaObjekt.GeomSchwerpunktYKoordinate,
           (x, y) => SetCoordinates(x, y),
           (cursor) => SetCursor(cursor),
           _evdaniaObjekt.GetDisplayName() + " " + _evdaniaObjekt.Name,
           ParentViewModel);
    }

    private void SetCoordinates(double x, double y)
    {            
        _evdaniaObjekt.GeomSchwerpunktXKoordinate = x;
        _evdaniaObjekt.GeomSchwerpunktYKoordinate = y;
    }

    private void SetCursor(Cursor cursor)
    {
        Cursor = cursor;
    }

	#endregion Commands

    public Int64? GipsObjectExt_Handle
    {
        get
        {
            return EvdaniaObjekt.GipsObjectExt_Handle;
        }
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

    public String GipsObjectExt_Configuration
    {
        get
        {
            return EvdaniaObjekt.GipsObjectExt_Configuration;
        }
    }

    public Boolean GipsObjectExt_Redraw
    {
        get
        {
            return EvdaniaObjekt.GipsObjectExt_Redraw;
        }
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

    public Int32? GipsObjectExt_ConfigurationId
    {
        get
        {
            return EvdaniaObjekt.GipsObjectExt_ConfigurationId;
        }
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
        get
        {
            return EvdaniaObjekt.GipsObjectExt_ConfigurationObj;
        }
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

    public Int16? GipsObjectExt_ColorIndex
    {
        get
        {
            return EvdaniaObjekt.GipsObjectExt_ColorIndex;
        }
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

    public Boolean GipsObjectExt_ZusatzInfo
    {
        get
        {
            return EvdaniaObjekt.GipsObjectExt_ZusatzInfo;
        }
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

    public String GipsObjectExt_ZusatzInfo2
    {
        get
        {
            return EvdaniaObjekt.GipsObjectExt_ZusatzInfo2;
        }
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

    public Int64? GipsObjectExt_LastHandle
    {
        get
        {
            return EvdaniaObjekt.GipsObjectExt_LastHandle;
        }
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

    public Double Groesse
    {
        get
        {
            return EvdaniaObjekt.Groesse;
        }
        set
        {
            if (EvdaniaObjekt.Groesse != value)
            {
                NotifyPropertyChangeStarted("Groesse");
                EvdaniaObjekt.Groesse = value;
                OnPropertyChanged("Groesse");
                NotifyPropertyChangeFinished("Groesse");
            }
        }
    }

    public String Regenschreiber
    {
        get
        {
            return EvdaniaObjekt.Regenschreiber;
        }
        set
        {
            if (EvdaniaObjekt.Regenschreiber != value)
            {
                NotifyPropertyChangeStarted("Regenschreiber");
                EvdaniaObjekt.Regenschreiber = value;
                OnPropertyChanged("Regenschreiber");
                NotifyPropertyChangeFinished("Regenschreiber");
            }
        }
    }

    public RegenschreiberDO RegenschreiberRef
    {
        get
        {
            return EvdaniaObjekt.RegenschreiberRef;
        }
        set
        {
            if (EvdaniaObjekt.RegenschreiberRef != value)
            {
                NotifyPropertyChangeStarted("RegenschreiberRef");
                EvdaniaObjekt.RegenschreiberRef = value;
                OnPropertyChanged("RegenschreiberRef");
                NotifyPropertyChangeFinished("RegenschreiberRef");
            }
        }
    }

    public String Haltung
    {
        get
        {
            return EvdaniaObjekt.Haltung;
        }
        set
        {
            if (EvdaniaObjekt.Haltung != value)
            {
                NotifyPropertyChangeStarted("Haltung");
                EvdaniaObjekt.Haltung = value;
                OnPropertyChanged("Haltung");
                NotifyPropertyChangeFinished("Haltung");
            }
        }
    }

    public RohrDO HaltungRef
    {
        get
        {
            return EvdaniaObjekt.HaltungRef;
        }
        set
        {
            if (EvdaniaObjekt.HaltungRef != value)
            {
                NotifyPropertyChangeStarted("HaltungRef");
                EvdaniaObjekt.HaltungRef = value;
                OnPropertyChanged("HaltungRef");
                NotifyPropertyChangeFinished("HaltungRef");
            }
        }
    }

    public Int32 AnzahlSpeicher
    {
        get
        {
            return EvdaniaObjekt.AnzahlSpeicher;
        }
        set
        {
            if (EvdaniaObjekt.AnzahlSpeicher != value)
            {
                NotifyPropertyChangeStarted("AnzahlSpeicher");
                EvdaniaObjekt.AnzahlSpeicher = value;
                OnPropertyChanged("AnzahlSpeicher");
                NotifyPropertyChangeFinished("AnzahlSpeicher");
            }
        }
    }

    public Double Speicherkonstante
    {
        get
        {
            return EvdaniaObjekt.Speicherkonstante;
        }
        set
        {
            if (EvdaniaObjekt.Speicherkonstante != value)
            {
                NotifyPropertyChangeStarted("Speicherkonstante");
                EvdaniaObjekt.Speicherkonstante = value;
                OnPropertyChanged("Speicherkonstante");
                NotifyPropertyChangeFinished("Speicherkonstante");
            }
        }
    }

    public Double Schwerpunktlaufzeit
    {
        get
        {
            return EvdaniaObjekt.Schwerpunktlaufzeit;
        }
        set
        {
            if (EvdaniaObjekt.Schwerpunktlaufzeit != value)
            {
                NotifyPropertyChangeStarted("Schwerpunktlaufzeit");
                EvdaniaObjekt.Schwerpunktlaufzeit = value;
                OnPropertyChanged("Schwerpunktlaufzeit");
                NotifyPropertyChangeFinished("Schwerpunktlaufzeit");
            }
        }
    }

    public Double? LaengsteFliesszeitKanal
    {
        get
        {
            return EvdaniaObjekt.LaengsteFliesszeitKanal;
        }
        set
        {
            if (EvdaniaObjekt.LaengsteFliesszeitKanal != value)
            {
                NotifyPropertyChangeStarted("LaengsteFliesszeitKanal");
                EvdaniaObjekt.LaengsteFliesszeitKanal = value;
                OnPropertyChanged("LaengsteFliesszeitKanal");
                NotifyPropertyChangeFinished("LaengsteFliesszeitKanal");
            }
        }
    }

    public Double? FliesszeitOberflaeche
    {
        get
        {
            return EvdaniaObjekt.FliesszeitOberflaeche;
        }
        set
        {
            if (EvdaniaObjekt.FliesszeitOberflaeche != value)
            {
                NotifyPropertyChangeStarted("FliesszeitOberflaeche");
                EvdaniaObjekt.FliesszeitOberflaeche = value;
                OnPropertyChanged("FliesszeitOberflaeche");
                NotifyPropertyChangeFinished("FliesszeitOberflaeche");
            }
        }
    }

    public EBerechnungSpeicherkonstante BerechnungSpeicherkonstante
    {
        get
        {
            return EvdaniaObjekt.BerechnungSpeicherkonstante;
        }
        set
        {
            if (EvdaniaObjekt.BerechnungSpeicherkonstante != value)
            {
                NotifyPropertyChangeStarted("BerechnungSpeicherkonstante");
                EvdaniaObjekt.BerechnungSpeicherkonstante = value;
                OnPropertyChanged("BerechnungSpeicherkonstante");
                NotifyPropertyChangeFinished("BerechnungSpeicherkonstante");
            }
        }
    }

    public ETypFlaechenArt2 Typ
    {
        get
        {
            return EvdaniaObjekt.Typ;
        }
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

    public String Parametersatz
    {
        get
        {
            return EvdaniaObjekt.Parametersatz;
        }
        set
        {
            if (EvdaniaObjekt.Parametersatz != value)
            {
                NotifyPropertyChangeStarted("Parametersatz");
                EvdaniaObjekt.Parametersatz = value;
                OnPropertyChanged("Parametersatz");
                NotifyPropertyChangeFinished("Parametersatz");
            }
        }
    }

    public AbflussParameterDO ParametersatzRef
    {
        get
        {
            return EvdaniaObjekt.ParametersatzRef;
        }
        set
        {
            if (EvdaniaObjekt.ParametersatzRef != value)
            {
                NotifyPropertyChangeStarted("ParametersatzRef");
                EvdaniaObjekt.ParametersatzRef = value;
                OnPropertyChanged("ParametersatzRef");
                NotifyPropertyChangeFinished("ParametersatzRef");
            }
        }
    }

    public Double Abfluss
    {
        get
        {
            return EvdaniaObjekt.Abfluss;
        }
        set
        {
            if (EvdaniaObjekt.Abfluss != value)
            {
                NotifyPropertyChangeStarted("Abfluss");
                EvdaniaObjekt.Abfluss = value;
                OnPropertyChanged("Abfluss");
                NotifyPropertyChangeFinished("Abfluss");
            }
        }
    }

    public ENeigungsklasse Neigungsklasse
    {
        get
        {
            return EvdaniaObjekt.Neigungsklasse;
        }
        set
        {
            if (EvdaniaObjekt.Neigungsklasse != value)
            {
                NotifyPropertyChangeStarted("Neigungsklasse");
                EvdaniaObjekt.Neigungsklasse = value;
                OnPropertyChanged("Neigungsklasse");
                NotifyPropertyChangeFinished("Neigungsklasse");
            }
        }
    }

    public Double? GeomSchwerpunktXKoordinate
    {
        get
        {
            return EvdaniaObjekt.GeomSchwerpunktXKoordinate;
        }
        set
        {
            if (EvdaniaObjekt.GeomSchwerpunktXKoordinate != value)
            {
                NotifyPropertyChangeStarted("GeomSchwerpunktXKoordinate");
                EvdaniaObjekt.GeomSchwerpunktXKoordinate = value;
                OnPropertyChanged("GeomSchwerpunktXKoordinate");
                NotifyPropertyChangeFinished("GeomSchwerpunktXKoordinate");
            }
        }
    }

    public Double? GeomSchwerpunktYKoordinate
    {
        get
        {
            return EvdaniaObjekt.GeomSchwerpunktYKoordinate;
        }
        set
        {
            if (EvdaniaObjekt.GeomSchwerpunktYKoordinate != value)
            {
                NotifyPropertyChangeStarted("GeomSchwerpunktYKoordinate");
                EvdaniaObjekt.GeomSchwerpunktYKoordinate = value;
                OnPropertyChanged("GeomSchwerpunktYKoordinate");
                NotifyPropertyChangeFinished("GeomSchwerpunktYKoordinate");
            }
        }
    }

    public Double? BBMinXKoordinate
    {
        get
        {
            return EvdaniaObjekt.BBMinXKoordinate;
        }
        set
        {
            if (EvdaniaObjekt.BBMinXKoordinate != value)
            {
                NotifyPropertyChangeStarted("BBMinXKoordinate");
                EvdaniaObjekt.BBMinXKoordinate = value;
                OnPropertyChanged("BBMinXKoordinate");
                NotifyPropertyChangeFinished("BBMinXKoordinate");
            }
        }
    }

    public Double? BBMaxYKoordinate
    {
        get
        {
            return EvdaniaObjekt.BBMaxYKoordinate;
        }
        set
        {
            if (EvdaniaObjekt.BBMaxYKoordinate != value)
            {
                NotifyPropertyChangeStarted("BBMaxYKoordinate");
                EvdaniaObjekt.BBMaxYKoordinate = value;
                OnPropertyChanged("BBMaxYKoordinate");
                NotifyPropertyChangeFinished("BBMaxYKoordinate");
            }
        }
    }

    public Double? BBMinYKoordinate
    {
        get
        {
            return EvdaniaObjekt.BBMinYKoordinate;
        }
        set
        {
            if (EvdaniaObjekt.BBMinYKoordinate != value)
            {
                NotifyPropertyChangeStarted("BBMinYKoordinate");
                EvdaniaObjekt.BBMinYKoordinate = value;
                OnPropertyChanged("BBMinYKoordinate");
                NotifyPropertyChangeFinished("BBMinYKoordinate");
            }
        }
    }

    public Double? BBMaxXKoordinate
    {
        get
        {
            return EvdaniaObjekt.BBMaxXKoordinate;
        }
        set
        {
            if (EvdaniaObjekt.BBMaxXKoordinate != value)
            {
                NotifyPropertyChangeStarted("BBMaxXKoordinate");
                EvdaniaObjekt.BBMaxXKoordinate = value;
                OnPropertyChanged("BBMaxXKoordinate");
                NotifyPropertyChangeFinished("BBMaxXKoordinate");
            }
        }
    }

    public Boolean? IstPolygonalflaeche
    {
        get
        {
            return EvdaniaObjekt.IstPolygonalflaeche;
        }
        set
        {
            if (EvdaniaObjekt.IstPolygonalflaeche != value)
            {
                NotifyPropertyChangeStarted("IstPolygonalflaeche");
                EvdaniaObjekt.IstPolygonalflaeche = value;
                OnPropertyChanged("IstPolygonalflaeche");
                NotifyPropertyChangeFinished("IstPolygonalflaeche");
            }
        }
    }

    public Boolean ZuordnUnabhEZG
    {
        get
        {
            return EvdaniaObjekt.ZuordnUnabhEZG;
        }
        set
        {
            if (EvdaniaObjekt.ZuordnUnabhEZG != value)
            {
                NotifyPropertyChangeStarted("ZuordnUnabhEZG");
                EvdaniaObjekt.ZuordnUnabhEZG = value;
                OnPropertyChanged("ZuordnUnabhEZG");
                NotifyPropertyChangeFinished("ZuordnUnabhEZG");
            }
        }
    }

    public Boolean ZuordnungGesperrt
    {
        get
        {
            return EvdaniaObjekt.ZuordnungGesperrt;
        }
        set
        {
            if (EvdaniaObjekt.ZuordnungGesperrt != value)
            {
                NotifyPropertyChangeStarted("ZuordnungGesperrt");
                EvdaniaObjekt.ZuordnungGesperrt = value;
                OnPropertyChanged("ZuordnungGesperrt");
                NotifyPropertyChangeFinished("ZuordnungGesperrt");
            }
        }
    }

    public Double? SchwerpunktXKoordinate
    {
        get
        {
            return EvdaniaObjekt.SchwerpunktXKoordinate;
        }
    }

    public Double? SchwerpunktYKoordinate
    {
        get
        {
            return EvdaniaObjekt.SchwerpunktYKoordinate;
        }
    }

    public Boolean IstInModusAbflussbildung2D
    {
        get
        {
            return EvdaniaObjekt.IstInModusAbflussbildung2D;
        }
        set
        {
            if (EvdaniaObjekt.IstInModusAbflussbildung2D != value)
            {
                NotifyPropertyChangeStarted("IstInModusAbflussbildung2D");
                EvdaniaObjekt.IstInModusAbflussbildung2D = value;
                OnPropertyChanged("IstInModusAbflussbildung2D");
                NotifyPropertyChangeFinished("IstInModusAbflussbildung2D");
            }
        }
    }

    public Double RegenhoeheBrutto
    {
        get
        {
            return EvdaniaObjekt.RegenhoeheBrutto;
        }
        set
        {
            if (EvdaniaObjekt.RegenhoeheBrutto != value)
            {
                NotifyPropertyChangeStarted("RegenhoeheBrutto");
                EvdaniaObjekt.RegenhoeheBrutto = value;
                OnPropertyChanged("RegenhoeheBrutto");
                NotifyPropertyChangeFinished("RegenhoeheBrutto");
            }
        }
    }

    public Double RegenhoeheNetto
    {
        get
        {
            return EvdaniaObjekt.RegenhoeheNetto;
        }
        set
        {
            if (EvdaniaObjekt.RegenhoeheNetto != value)
            {
                NotifyPropertyChangeStarted("RegenhoeheNetto");
                EvdaniaObjekt.RegenhoeheNetto = value;
                OnPropertyChanged("RegenhoeheNetto");
                NotifyPropertyChangeFinished("RegenhoeheNetto");
            }
        }
    }

    public String Regenwasserbehandlung
    {
        get
        {
            return EvdaniaObjekt.Regenwasserbehandlung;
        }
        set
        {
            if (EvdaniaObjekt.Regenwasserbehandlung != value)
            {
                NotifyPropertyChangeStarted("Regenwasserbehandlung");
                EvdaniaObjekt.Regenwasserbehandlung = value;
                OnPropertyChanged("Regenwasserbehandlung");
                NotifyPropertyChangeFinished("Regenwasserbehandlung");
            }
        }
    }

    public RegenwasserbehandlungDO RegenwasserbehandlungRef
    {
        get
        {
            return EvdaniaObjekt.RegenwasserbehandlungRef;
        }
        set
        {
            if (EvdaniaObjekt.RegenwasserbehandlungRef != value)
            {
                NotifyPropertyChangeStarted("RegenwasserbehandlungRef");
                EvdaniaObjekt.RegenwasserbehandlungRef = value;
                OnPropertyChanged("RegenwasserbehandlungRef");
                NotifyPropertyChangeFinished("RegenwasserbehandlungRef");
            }
        }
    }

    public Boolean GeomChanged
    {
        get
        {
            return EvdaniaObjekt.GeomChanged;
        }
        set
        {
            if (EvdaniaObjekt.GeomChanged != value)
            {
                NotifyPropertyChangeStarted("GeomChanged");
                EvdaniaObjekt.GeomChanged = value;
                OnPropertyChanged("GeomChanged");
                NotifyPropertyChangeFinished("GeomChanged");
            }
        }
    }

    public EFlaechentyp Flaechentyp
    {
        get
        {
            return EvdaniaObjekt.Flaechentyp;
        }
        set
        {
            if (EvdaniaObjekt.Flaechentyp != value)
            {
                NotifyPropertyChangeStarted("Flaechentyp");
                EvdaniaObjekt.Flaechentyp = value;
                OnPropertyChanged("Flaechentyp");
                NotifyPropertyChangeFinished("Flaechentyp");
            }
        }
    }

    public Boolean Flaeche2D
    {
        get
        {
            return EvdaniaObjekt.Flaeche2D;
        }
        set
        {
            if (EvdaniaObjekt.Flaeche2D != value)
            {
                NotifyPropertyChangeStarted("Flaeche2D");
                EvdaniaObjekt.Flaeche2D = value;
                OnPropertyChanged("Flaeche2D");
                NotifyPropertyChangeFinished("Flaeche2D");
            }
        }
    }

    public MultiPolygon Geometry
    {
        get
        {
            return EvdaniaObjekt.Geometry;
        }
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

    public Boolean Polygonflaeche
    {
        get
        {
            return EvdaniaObjekt.Polygonflaeche;
        }
    }

    public String Flurstueck
    {
        get
        {
            return EvdaniaObjekt.Flurstueck;
        }
        set
        {
            if (EvdaniaObjekt.Flurstueck != value)
            {
                NotifyPropertyChangeStarted("Flurstueck");
                EvdaniaObjekt.Flurstueck = value;
                OnPropertyChanged("Flurstueck");
                NotifyPropertyChangeFinished("Flurstueck");
            }
        }
    }

    public FlurstueckDO FlurstueckRef
    {
        get
        {
            return EvdaniaObjekt.FlurstueckRef;
        }
        set
        {
            if (EvdaniaObjekt.FlurstueckRef != value)
            {
                NotifyPropertyChangeStarted("FlurstueckRef");
                EvdaniaObjekt.FlurstueckRef = value;
                OnPropertyChanged("FlurstueckRef");
                NotifyPropertyChangeFinished("FlurstueckRef");
            }
        }
    }

    public Boolean IstTeilVonFlurstueck
    {
        get
        {
            return EvdaniaObjekt.IstTeilVonFlurstueck;
        }
    }

    public Int32 AnzahlTeilflaechen
    {
        get
        {
            return EvdaniaObjekt.AnzahlTeilflaechen;
        }
    }

    public String Zusatztext1
    {
        get
        {
            return EvdaniaObjekt.Zusatztext1;
        }
        set
        {
            if (EvdaniaObjekt.Zusatztext1 != value)
            {
                NotifyPropertyChangeStarted("Zusatztext1");
                EvdaniaObjekt.Zusatztext1 = value;
                OnPropertyChanged("Zusatztext1");
                NotifyPropertyChangeFinished("Zusatztext1");
            }
        }
    }

    public String Zusatztext2
    {
        get
        {
            return EvdaniaObjekt.Zusatztext2;
        }
        set
        {
            if (EvdaniaObjekt.Zusatztext2 != value)
            {
                NotifyPropertyChangeStarted("Zusatztext2");
                EvdaniaObjekt.Zusatztext2 = value;
                OnPropertyChanged("Zusatztext2");
                NotifyPropertyChangeFinished("Zusatztext2");
            }
        }
    }

    public EBelastungskategorie Belastungskategorie
    {
        get
        {
            return EvdaniaObjekt.Belastungskategorie;
        }
        set
        {
            if (EvdaniaObjekt.Belastungskategorie != value)
            {
                NotifyPropertyChangeStarted("Belastungskategorie");
                EvdaniaObjekt.Belastungskategorie = value;
                OnPropertyChanged("Belastungskategorie");
                NotifyPropertyChangeFinished("Belastungskategorie");
            }
        }
    }

    public EFlaechengruppe Flaechengruppe
    {
        get
        {
            return EvdaniaObjekt.Flaechengruppe;
        }
        set
        {
            if (EvdaniaObjekt.Flaechengruppe != value)
            {
                NotifyPropertyChangeStarted("Flaechengruppe");
                EvdaniaObjekt.Flaechengruppe = value;
                OnPropertyChanged("Flaechengruppe");
                NotifyPropertyChangeFinished("Flaechengruppe");
            }
        }
    }

    public String Einzelflaeche
    {
        get
        {
            return EvdaniaObjekt.Einzelflaeche;
        }
        set
        {
            if (EvdaniaObjekt.Einzelflaeche != value)
            {
                NotifyPropertyChangeStarted("Einzelflaeche");
                EvdaniaObjekt.Einzelflaeche = value;
                OnPropertyChanged("Einzelflaeche");
                NotifyPropertyChangeFinished("Einzelflaeche");
            }
        }
    }

    public FlaecheDO EinzelflaecheRef
    {
        get
        {
            return EvdaniaObjekt.EinzelflaecheRef;
        }
        set
        {
            if (EvdaniaObjekt.EinzelflaecheRef != value)
            {
                NotifyPropertyChangeStarted("EinzelflaecheRef");
                EvdaniaObjekt.EinzelflaecheRef = value;
                OnPropertyChanged("EinzelflaecheRef");
                NotifyPropertyChangeFinished("EinzelflaecheRef");
            }
        }
    }

    public String Abfluss_2D_an_Gebaeude
    {
        get
        {
            return EvdaniaObjekt.Abfluss_2D_an_Gebaeude;
        }
        set
        {
            if (EvdaniaObjekt.Abfluss_2D_an_Gebaeude != value)
            {
                NotifyPropertyChangeStarted("Abfluss_2D_an_Gebaeude");
                EvdaniaObjekt.Abfluss_2D_an_Gebaeude = value;
                OnPropertyChanged("Abfluss_2D_an_Gebaeude");
                NotifyPropertyChangeFinished("Abfluss_2D_an_Gebaeude");
            }
        }
    }

    public Abflusshindernis2DDO Abfluss_2D_an_GebaeudeRef
    {
        get
        {
            return EvdaniaObjekt.Abfluss_2D_an_GebaeudeRef;
        }
        set
        {
            if (EvdaniaObjekt.Abfluss_2D_an_GebaeudeRef != value)
            {
                NotifyPropertyChangeStarted("Abfluss_2D_an_GebaeudeRef");
                EvdaniaObjekt.Abfluss_2D_an_GebaeudeRef = value;
                OnPropertyChanged("Abfluss_2D_an_GebaeudeRef");
                NotifyPropertyChangeFinished("Abfluss_2D_an_GebaeudeRef");
            }
        }
    }

    public String Bodenklasse2D
    {
        get
        {
            return EvdaniaObjekt.Bodenklasse2D;
        }
        set
        {
            if (EvdaniaObjekt.Bodenklasse2D != value)
            {
                NotifyPropertyChangeStarted("Bodenklasse2D");
                EvdaniaObjekt.Bodenklasse2D = value;
                OnPropertyChanged("Bodenklasse2D");
                NotifyPropertyChangeFinished("Bodenklasse2D");
            }
        }
    }

    public Bodenklasse2DDO Bodenklasse2DRef
    {
        get
        {
            return EvdaniaObjekt.Bodenklasse2DRef;
        }
        set
        {
            if (EvdaniaObjekt.Bodenklasse2DRef != value)
            {
                NotifyPropertyChangeStarted("Bodenklasse2DRef");
                EvdaniaObjekt.Bodenklasse2DRef = value;
                OnPropertyChanged("Bodenklasse2DRef");
                NotifyPropertyChangeFinished("Bodenklasse2DRef");
            }
        }
    }

    public Int32? Color
    {
        get
        {
            return EvdaniaObjekt.Color;
        }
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

    public System.Drawing.Color? DisplayColor
    {
        get
        {
            return EvdaniaObjekt.DisplayColor;
        }
    }

    public Int16? ColorIndex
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

    public Boolean Visible
    {
        get
        {
            return EvdaniaObjekt.Visible;
        }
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

    public String ColorLayerName
    {
        get
        {
            return EvdaniaObjekt.ColorLayerName;
        }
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

    public BaseEntity.ERecordState StateModelDB
    {
        get
        {
            return EvdaniaObjekt.StateModelDB;
        }
    }

    public String Objektart
    {
        get
        {
            return EvdaniaObjekt.Objektart;
        }
    }

    public AcceptPendingChangeHandler PendingChange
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
