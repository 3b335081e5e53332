namespace evdania.Gui.Wpf.ViewModels.Objects;

using System;
using System.ComponentModel;
using System.Windows;

using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;

[System.CodeDom.Compiler.GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
internal class AuslassViewModel : KnotenViewModelBase<AuslassDO>
{
    #region fields

    private readonly TabelleViewMediator<double, double> _tideTabelleViewMeditator;
    private readonly TabelleViewMediator<TimeSpan, double> _zeitreiheTabelleViewMeditator;

    #endregion
    #region constructors

    public FullyObservableCollection<EvdaniaTableEntry<double, double>> TideTabelle { get; } = [];
    public FullyObservableCollection<EvdaniaTableEntry<TimeSpan, double>> ZeitreiheTabelle { get; } = [];

    public AuslassViewModel(EvdaniaSystem system, AuslassDO knoten)
        : base(system, knoten)
    {
        _tideTabelleViewMeditator = new TabelleViewMediator<double, double>(() => Tabelle, t => Tabelle = t, TideTabelle, false);
        _zeitreiheTabelleViewMeditator = new TabelleViewMediator<TimeSpan, double>(() => Zeitreihe, z => Zeitreihe = z, ZeitreiheTabelle, false);
    }

    #endregion
    #region properties

    #region overridden

    public override Visibility SchluckvermeogenVisibility
        => Visibility.Collapsed;

    #endregion

    #endregion
    #region events

    protected override void OnEntityPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        base.OnEntityPropertyChanged(sender, e);

        switch (e.PropertyName)
        {
            case nameof(Typ):
                OnPropertyChanged(nameof(VisibilityAussenwasserstand));
                OnPropertyChanged(nameof(VisibilityTide));
                OnPropertyChanged(nameof(VisibilityZeitreihe));
                OnPropertyChanged(nameof(VisibilityMessdaten));
                break;

            case nameof(Tabelle):
                _tideTabelleViewMeditator.UpdateTabelleView();
                break;

            case nameof(Zeitreihe):
                _zeitreiheTabelleViewMeditator.UpdateTabelleView();
                break;
        }
    }

    #endregion

    #region overridden

    public override string? HelpId => EvdaniaHelpTopicId_HystemExtran.AuslassschaechteDefinieren;

    #endregion

    #region Visibilities

    public Visibility VisibilityAussenwasserstand => _evdaniaObjekt.Typ != EAuslasstyp.Konstant ? Visibility.Collapsed : Visibility.Visible;

    public Visibility VisibilityTide => _evdaniaObjekt.Typ != EAuslasstyp.Tide ? Visibility.Collapsed : Visibility.Visible;

    public Visibility VisibilityZeitreihe => _evdaniaObjekt.Typ != EAuslasstyp.Zeitreihe ? Visibility.Collapsed : Visibility.Visible;

    public Visibility VisibilityMessdaten => _evdaniaObjekt.Typ != EAuslasstyp.Abflussmengen ? Visibility.Collapsed : Visibility.Visible;

    #endregion

    #region overridden setter

    protected override void SetGelaendehoehe(double? gh)
    {
        if (gh != null)
            Gelaendehoehe0 = gh;
    }

    #endregion

    #region evdania properties

    public EAuslasstyp Typ
    {
        get => EvdaniaObjekt.Typ;
        set
        {
            if (EvdaniaObjekt.Typ != value)
            {
                NotifyPropertyChangeStarted(nameof(Typ));
                EvdaniaObjekt.Typ = value;
                OnPropertyChanged(nameof(Typ));
                NotifyPropertyChangeFinished(nameof(Typ));
            }
        }
    }

    public bool Rueckschlagklappe
    {
        get => EvdaniaObjekt.Rueckschlagklappe;
        set
        {
            if (EvdaniaObjekt.Rueckschlagklappe != value)
            {
                NotifyPropertyChangeStarted(nameof(Rueckschlagklappe));
                EvdaniaObjekt.Rueckschlagklappe = value;
                OnPropertyChanged(nameof(Rueckschlagklappe));
                NotifyPropertyChangeFinished(nameof(Rueckschlagklappe));
            }
        }
    }

    public double? KonstanterWasserspiegel
    {
        get => EvdaniaObjekt.KonstanterWasserspiegel;
        set
        {
            if (EvdaniaObjekt.KonstanterWasserspiegel != value)
            {
                NotifyPropertyChangeStarted(nameof(KonstanterWasserspiegel));
                EvdaniaObjekt.KonstanterWasserspiegel = value;
                OnPropertyChanged(nameof(KonstanterWasserspiegel));
                NotifyPropertyChangeFinished(nameof(KonstanterWasserspiegel));
            }
        }
    }

    public FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle
    {
        get => EvdaniaObjekt.Tabelle;
        set
        {
            if (EvdaniaObjekt.Tabelle != value)
            {
                NotifyPropertyChangeStarted(nameof(Tabelle));
                EvdaniaObjekt.Tabelle = value;
                OnPropertyChanged(nameof(Tabelle));
                NotifyPropertyChangeFinished(nameof(Tabelle));
            }
        }
    }

    public string NameTabelle
    {
        get => EvdaniaObjekt.NameTabelle;
        set
        {
            if (EvdaniaObjekt.NameTabelle != value)
            {
                NotifyPropertyChangeStarted(nameof(NameTabelle));
                EvdaniaObjekt.NameTabelle = value;
                OnPropertyChanged(nameof(NameTabelle));
                NotifyPropertyChangeFinished(nameof(NameTabelle));
            }
        }
    }

    public FullyObservableCollection<EvdaniaKeyValuePair<TimeSpan, double>> Zeitreihe
    {
        get => EvdaniaObjekt.Zeitreihe;
        set
        {
            if (EvdaniaObjekt.Zeitreihe != value)
            {
                NotifyPropertyChangeStarted(nameof(Zeitreihe));
                EvdaniaObjekt.Zeitreihe = value;
                OnPropertyChanged(nameof(Zeitreihe));
                NotifyPropertyChangeFinished(nameof(Zeitreihe));
            }
        }
    }

    public string NameZeitreihe
    {
        get => EvdaniaObjekt.NameZeitreihe;
        set
        {
            if (EvdaniaObjekt.NameZeitreihe != value)
            {
                NotifyPropertyChangeStarted(nameof(NameZeitreihe));
                EvdaniaObjekt.NameZeitreihe = value;
                OnPropertyChanged(nameof(NameZeitreihe));
                NotifyPropertyChangeFinished(nameof(NameZeitreihe));
            }
        }
    }

    public string Messdaten
    {
        get => EvdaniaObjekt.Messdaten;
        set
        {
            if (EvdaniaObjekt.Messdaten != value)
            {
                NotifyPropertyChangeStarted(nameof(Messdaten));
                EvdaniaObjekt.Messdaten = value;
                OnPropertyChanged(nameof(Messdaten));
                NotifyPropertyChangeFinished(nameof(Messdaten));
            }
        }
    }

    public MessdatenDO MessdatenRef
    {
        get => EvdaniaObjekt.MessdatenRef;
        set
        {
            if (EvdaniaObjekt.MessdatenRef != value)
            {
                NotifyPropertyChangeStarted(nameof(MessdatenRef));
                EvdaniaObjekt.MessdatenRef = value;
                OnPropertyChanged(nameof(MessdatenRef));
                NotifyPropertyChangeFinished(nameof(MessdatenRef));
            }
        }
    }

    #endregion
    #region base evdania properties

    #region KnotenStrasseDO

    public string Strasse
    {
        get => EvdaniaObjekt.Strasse;
        set
        {
            if (EvdaniaObjekt.Strasse != value)
            {
                NotifyPropertyChangeStarted(nameof(Strasse));
                EvdaniaObjekt.Strasse = value;
                OnPropertyChanged(nameof(Strasse));
                NotifyPropertyChangeFinished(nameof(Strasse));
            }
        }
    }

    public StrasseDO? StrasseRef
    {
        get => EvdaniaObjekt.StrasseRef;
        set
        {
            if (EvdaniaObjekt.StrasseRef != value)
            {
                NotifyPropertyChangeStarted(nameof(StrasseRef));
                EvdaniaObjekt.StrasseRef = value;
                OnPropertyChanged(nameof(StrasseRef));
                NotifyPropertyChangeFinished(nameof(StrasseRef));
            }
        }
    }

    #endregion
    #region KnotenDO

    public long? GipsObjectExt_Handle
    {
        get => EvdaniaObjekt.GipsObjectExt_Handle;
        set
        {
            if (EvdaniaObjekt.GipsObjectExt_Handle != value)
            {
                NotifyPropertyChangeStarted(nameof(GipsObjectExt_Handle));
                EvdaniaObjekt.GipsObjectExt_Handle = value;
                OnPropertyChanged(nameof(GipsObjectExt_Handle));
                NotifyPropertyChangeFinished(nameof(GipsObjectExt_Handle));
            }
        }
    }

    public string GipsObjectExt_Configuration 
        => EvdaniaObjekt.GipsObjectExt_Configuration;

    public bool GipsObjectExt_Redraw
    {
        get => EvdaniaObjekt.GipsObjectExt_Redraw;
        set
        {
            if (EvdaniaObjekt.GipsObjectExt_Redraw != value)
            {
                NotifyPropertyChangeStarted(nameof(GipsObjectExt_Redraw));
                EvdaniaObjekt.GipsObjectExt_Redraw = value;
                OnPropertyChanged(nameof(GipsObjectExt_Redraw));
                NotifyPropertyChangeFinished(nameof(GipsObjectExt_Redraw));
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
                NotifyPropertyChangeStarted(nameof(GipsObjectExt_ConfigurationId));
                EvdaniaObjekt.GipsObjectExt_ConfigurationId = value;
                OnPropertyChanged(nameof(GipsObjectExt_ConfigurationId));
                NotifyPropertyChangeFinished(nameof(GipsObjectExt_ConfigurationId));
            }
        }
    }

    public GipsObjectConfigurationDO? GipsObjectExt_ConfigurationObj
    {
        get => EvdaniaObjekt.GipsObjectExt_ConfigurationObj;
        set
        {
            if (EvdaniaObjekt.GipsObjectExt_ConfigurationObj != value)
            {
                NotifyPropertyChangeStarted(nameof(GipsObjectExt_ConfigurationObj));
                EvdaniaObjekt.GipsObjectExt_ConfigurationObj = value;
                OnPropertyChanged(nameof(GipsObjectExt_ConfigurationObj));
                NotifyPropertyChangeFinished(nameof(GipsObjectExt_ConfigurationObj));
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
                NotifyPropertyChangeStarted(nameof(GipsObjectExt_ColorIndex));
                EvdaniaObjekt.GipsObjectExt_ColorIndex = value;
                OnPropertyChanged(nameof(GipsObjectExt_ColorIndex));
                NotifyPropertyChangeFinished(nameof(GipsObjectExt_ColorIndex));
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
                NotifyPropertyChangeStarted(nameof(GipsObjectExt_ZusatzInfo));
                EvdaniaObjekt.GipsObjectExt_ZusatzInfo = value;
                OnPropertyChanged(nameof(GipsObjectExt_ZusatzInfo));
                NotifyPropertyChangeFinished(nameof(GipsObjectExt_ZusatzInfo));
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
                NotifyPropertyChangeStarted(nameof(GipsObjectExt_ZusatzInfo2));
                EvdaniaObjekt.GipsObjectExt_ZusatzInfo2 = value;
                OnPropertyChanged(nameof(GipsObjectExt_ZusatzInfo2));
                NotifyPropertyChangeFinished(nameof(GipsObjectExt_ZusatzInfo2));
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
                NotifyPropertyChangeStarted(nameof(GipsObjectExt_LastHandle));
                EvdaniaObjekt.GipsObjectExt_LastHandle = value;
                OnPropertyChanged(nameof(GipsObjectExt_LastHandle));
                NotifyPropertyChangeFinished(nameof(GipsObjectExt_LastHandle));
            }
        }
    }

    public double Sohlhoehe
    {
        get => EvdaniaObjekt.Sohlhoehe;
        set
        {
            if (EvdaniaObjekt.Sohlhoehe != value)
            {
                NotifyPropertyChangeStarted(nameof(Sohlhoehe));
                EvdaniaObjekt.Sohlhoehe = value;
                OnPropertyChanged(nameof(Sohlhoehe));
                NotifyPropertyChangeFinished(nameof(Sohlhoehe));
            }
        }
    }

    public double? Anfangswasserstand
    {
        get => EvdaniaObjekt.Anfangswasserstand;
        set
        {
            if (EvdaniaObjekt.Anfangswasserstand != value)
            {
                NotifyPropertyChangeStarted(nameof(Anfangswasserstand));
                EvdaniaObjekt.Anfangswasserstand = value;
                OnPropertyChanged(nameof(Anfangswasserstand));
                NotifyPropertyChangeFinished(nameof(Anfangswasserstand));
            }
        }
    }

    public double? Oberflaechenzufluss
    {
        get => EvdaniaObjekt.Oberflaechenzufluss;
        set
        {
            if (EvdaniaObjekt.Oberflaechenzufluss != value)
            {
                NotifyPropertyChangeStarted(nameof(Oberflaechenzufluss));
                EvdaniaObjekt.Oberflaechenzufluss = value;
                OnPropertyChanged(nameof(Oberflaechenzufluss));
                NotifyPropertyChangeFinished(nameof(Oberflaechenzufluss));
            }
        }
    }

    public double KonstanterZufluss
    {
        get => EvdaniaObjekt.KonstanterZufluss;
        set
        {
            if (EvdaniaObjekt.KonstanterZufluss != value)
            {
                NotifyPropertyChangeStarted(nameof(KonstanterZufluss));
                EvdaniaObjekt.KonstanterZufluss = value;
                OnPropertyChanged(nameof(KonstanterZufluss));
                NotifyPropertyChangeFinished(nameof(KonstanterZufluss));
            }
        }
    }

    public bool Oberflaechenanschluss
    {
        get => EvdaniaObjekt.Oberflaechenanschluss;
        set
        {
            if (EvdaniaObjekt.Oberflaechenanschluss != value)
            {
                NotifyPropertyChangeStarted(nameof(Oberflaechenanschluss));
                EvdaniaObjekt.Oberflaechenanschluss = value;
                OnPropertyChanged(nameof(Oberflaechenanschluss));
                NotifyPropertyChangeFinished(nameof(Oberflaechenanschluss));
            }
        }
    }

    public double? WasserstandTrocken
    {
        get => EvdaniaObjekt.WasserstandTrocken;
        set
        {
            if (EvdaniaObjekt.WasserstandTrocken != value)
            {
                NotifyPropertyChangeStarted(nameof(WasserstandTrocken));
                EvdaniaObjekt.WasserstandTrocken = value;
                OnPropertyChanged(nameof(WasserstandTrocken));
                NotifyPropertyChangeFinished(nameof(WasserstandTrocken));
            }
        }
    }

    public double Gelaendehoehe
    {
        get => EvdaniaObjekt.Gelaendehoehe;
        set
        {
            if (EvdaniaObjekt.Gelaendehoehe != value)
            {
                NotifyPropertyChangeStarted(nameof(Gelaendehoehe));
                EvdaniaObjekt.Gelaendehoehe = value;
                OnPropertyChanged(nameof(Gelaendehoehe));
                NotifyPropertyChangeFinished(nameof(Gelaendehoehe));
            }
        }
    }

    public double? Anfangsdurchfluss
    {
        get => EvdaniaObjekt.Anfangsdurchfluss;
        set
        {
            if (EvdaniaObjekt.Anfangsdurchfluss != value)
            {
                NotifyPropertyChangeStarted(nameof(Anfangsdurchfluss));
                EvdaniaObjekt.Anfangsdurchfluss = value;
                OnPropertyChanged(nameof(Anfangsdurchfluss));
                NotifyPropertyChangeFinished(nameof(Anfangsdurchfluss));
            }
        }
    }

    public EKnotenart Art
        => EvdaniaObjekt.Art;

    public int AnzahlKanten
        => EvdaniaObjekt.AnzahlKanten;

    public double? Anfangsueberstauvolumen
    {
        get => EvdaniaObjekt.Anfangsueberstauvolumen;
        set
        {
            if (EvdaniaObjekt.Anfangsueberstauvolumen != value)
            {
                NotifyPropertyChangeStarted(nameof(Anfangsueberstauvolumen));
                EvdaniaObjekt.Anfangsueberstauvolumen = value;
                OnPropertyChanged(nameof(Anfangsueberstauvolumen));
                NotifyPropertyChangeFinished(nameof(Anfangsueberstauvolumen));
            }
        }
    }

    public double? Scheitelhoehe
    {
        get => EvdaniaObjekt.Scheitelhoehe;
        set
        {
            if (EvdaniaObjekt.Scheitelhoehe != value)
            {
                NotifyPropertyChangeStarted(nameof(Scheitelhoehe));
                EvdaniaObjekt.Scheitelhoehe = value;
                OnPropertyChanged(nameof(Scheitelhoehe));
                NotifyPropertyChangeFinished(nameof(Scheitelhoehe));
            }
        }
    }

    public double ObereHoehe
        => EvdaniaObjekt.ObereHoehe;

    public double Einbautiefe
        => EvdaniaObjekt.Einbautiefe;

    public bool? Exchange
    {
        get => EvdaniaObjekt.Exchange;
        set
        {
            if (EvdaniaObjekt.Exchange != value)
            {
                NotifyPropertyChangeStarted(nameof(Exchange));
                EvdaniaObjekt.Exchange = value;
                OnPropertyChanged(nameof(Exchange));
                NotifyPropertyChangeFinished(nameof(Exchange));
            }
        }
    }

    public string Zusatztext1
    {
        get => EvdaniaObjekt.Zusatztext1;
        set
        {
            if (EvdaniaObjekt.Zusatztext1 != value)
            {
                NotifyPropertyChangeStarted(nameof(Zusatztext1));
                EvdaniaObjekt.Zusatztext1 = value;
                OnPropertyChanged(nameof(Zusatztext1));
                NotifyPropertyChangeFinished(nameof(Zusatztext1));
            }
        }
    }

    public string Zusatztext2
    {
        get => EvdaniaObjekt.Zusatztext2;
        set
        {
            if (EvdaniaObjekt.Zusatztext2 != value)
            {
                NotifyPropertyChangeStarted(nameof(Zusatztext2));
                EvdaniaObjekt.Zusatztext2 = value;
                OnPropertyChanged(nameof(Zusatztext2));
                NotifyPropertyChangeFinished(nameof(Zusatztext2));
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
                NotifyPropertyChangeStarted(nameof(Geometry));
                EvdaniaObjekt.Geometry = value;
                OnPropertyChanged(nameof(Geometry));
                NotifyPropertyChangeFinished(nameof(Geometry));
            }
        }
    }

    public bool Sonderschacht
    {
        get => EvdaniaObjekt.Sonderschacht;
        set
        {
            if (EvdaniaObjekt.Sonderschacht != value)
            {
                NotifyPropertyChangeStarted(nameof(Sonderschacht));
                EvdaniaObjekt.Sonderschacht = value;
                OnPropertyChanged(nameof(Sonderschacht));
                NotifyPropertyChangeFinished(nameof(Sonderschacht));
            }
        }
    }

    public bool Behandlung
    {
        get => EvdaniaObjekt.Behandlung;
        set
        {
            if (EvdaniaObjekt.Behandlung != value)
            {
                NotifyPropertyChangeStarted(nameof(Behandlung));
                EvdaniaObjekt.Behandlung = value;
                OnPropertyChanged(nameof(Behandlung));
                NotifyPropertyChangeFinished(nameof(Behandlung));
            }
        }
    }

    public bool Kopplung2D
    {
        get => EvdaniaObjekt.Kopplung2D;
        set
        {
            if (EvdaniaObjekt.Kopplung2D != value)
            {
                NotifyPropertyChangeStarted(nameof(Kopplung2D));
                EvdaniaObjekt.Kopplung2D = value;
                OnPropertyChanged(nameof(Kopplung2D));
                NotifyPropertyChangeFinished(nameof(Kopplung2D));
            }
        }
    }

    public double Schluckvermoegen
    {
        get => EvdaniaObjekt.Schluckvermoegen;
        set
        {
            if (EvdaniaObjekt.Schluckvermoegen != value)
            {
                NotifyPropertyChangeStarted(nameof(Schluckvermoegen));
                EvdaniaObjekt.Schluckvermoegen = value;
                OnPropertyChanged(nameof(Schluckvermoegen));
                NotifyPropertyChangeFinished(nameof(Schluckvermoegen));
            }
        }
    }

    public bool Remobilisierung
    {
        get => EvdaniaObjekt.Remobilisierung;
        set
        {
            if (EvdaniaObjekt.Remobilisierung != value)
            {
                NotifyPropertyChangeStarted(nameof(Remobilisierung));
                EvdaniaObjekt.Remobilisierung = value;
                OnPropertyChanged(nameof(Remobilisierung));
                NotifyPropertyChangeFinished(nameof(Remobilisierung));
            }
        }
    }

    public double RemobilisierungSchwelle
    {
        get => EvdaniaObjekt.RemobilisierungSchwelle;
        set
        {
            if (EvdaniaObjekt.RemobilisierungSchwelle != value)
            {
                NotifyPropertyChangeStarted(nameof(RemobilisierungSchwelle));
                EvdaniaObjekt.RemobilisierungSchwelle = value;
                OnPropertyChanged(nameof(RemobilisierungSchwelle));
                NotifyPropertyChangeFinished(nameof(RemobilisierungSchwelle));
            }
        }
    }

    public bool HasMessdaten
        => EvdaniaObjekt.HasMessdaten;

    public double? XKoordinate
    {
        get => EvdaniaObjekt.XKoordinate;
        set
        {
            if (EvdaniaObjekt.XKoordinate != value)
            {
                NotifyPropertyChangeStarted(nameof(XKoordinate));
                EvdaniaObjekt.XKoordinate = value;
                OnPropertyChanged(nameof(XKoordinate));
                NotifyPropertyChangeFinished(nameof(XKoordinate));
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
                NotifyPropertyChangeStarted(nameof(YKoordinate));
                EvdaniaObjekt.YKoordinate = value;
                OnPropertyChanged(nameof(YKoordinate));
                NotifyPropertyChangeFinished(nameof(YKoordinate));
            }
        }
    }

    public double? Sohlhoehe0
    {
        get => EvdaniaObjekt.Sohlhoehe0;
        set
        {
            if (EvdaniaObjekt.Sohlhoehe0 != value)
            {
                NotifyPropertyChangeStarted(nameof(Sohlhoehe0));
                EvdaniaObjekt.Sohlhoehe0 = value;
                OnPropertyChanged(nameof(Sohlhoehe0));
                NotifyPropertyChangeFinished(nameof(Sohlhoehe0));
            }
        }
    }

    public double? Gelaendehoehe0
    {
        get => EvdaniaObjekt.Gelaendehoehe0;
        set
        {
            if (EvdaniaObjekt.Gelaendehoehe0 != value)
            {
                NotifyPropertyChangeStarted(nameof(Gelaendehoehe0));
                EvdaniaObjekt.Gelaendehoehe0 = value;
                OnPropertyChanged(nameof(Gelaendehoehe0));
                NotifyPropertyChangeFinished(nameof(Gelaendehoehe0));
            }
        }
    }

    public double? ObereHoehe0
        => EvdaniaObjekt.ObereHoehe0;

    #endregion
    #region ElementDO

    public bool IstKnoten
        => EvdaniaObjekt.IstKnoten;

    public Evdania.Extran.Simulation.EPlanungsstatus Planungsstatus
    {
        get => EvdaniaObjekt.Planungsstatus;
        set
        {
            if (EvdaniaObjekt.Planungsstatus != value)
            {
                NotifyPropertyChangeStarted(nameof(Planungsstatus));
                EvdaniaObjekt.Planungsstatus = value;
                OnPropertyChanged(nameof(Planungsstatus));
                NotifyPropertyChangeFinished(nameof(Planungsstatus));
            }
        }
    }

    #endregion
    #region ModellObjektDO

    public int? Color
    {
        get => EvdaniaObjekt.Color;
        set
        {
            if (EvdaniaObjekt.Color != value)
            {
                NotifyPropertyChangeStarted(nameof(Color));
                EvdaniaObjekt.Color = value;
                OnPropertyChanged(nameof(Color));
                NotifyPropertyChangeFinished(nameof(Color));
            }
        }
    }

    public System.Drawing.Color? DisplayColor
        => EvdaniaObjekt.DisplayColor;

    public short? ColorIndex
    {
        get => EvdaniaObjekt.ColorIndex;
        set
        {
            if (EvdaniaObjekt.ColorIndex != value)
            {
                NotifyPropertyChangeStarted(nameof(ColorIndex));
                EvdaniaObjekt.ColorIndex = value;
                OnPropertyChanged(nameof(ColorIndex));
                NotifyPropertyChangeFinished(nameof(ColorIndex));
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
                NotifyPropertyChangeStarted(nameof(Visible));
                EvdaniaObjekt.Visible = value;
                OnPropertyChanged(nameof(Visible));
                NotifyPropertyChangeFinished(nameof(Visible));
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
                NotifyPropertyChangeStarted(nameof(ColorLayerName));
                EvdaniaObjekt.ColorLayerName = value;
                OnPropertyChanged(nameof(ColorLayerName));
                NotifyPropertyChangeFinished(nameof(ColorLayerName));
            }
        }
    }

    #endregion
    #region EvdaniaObjektDO

    public DateTime LastModified
    {
        get => EvdaniaObjekt.LastModified;
        set
        {
            if (EvdaniaObjekt.LastModified != value)
            {
                NotifyPropertyChangeStarted(nameof(LastModified));
                EvdaniaObjekt.LastModified = value;
                OnPropertyChanged(nameof(LastModified));
                NotifyPropertyChangeFinished(nameof(LastModified));
            }
        }
    }

    #endregion
    #region BaseEntity

    public BaseEntity.ERecordState StateModelDB
        => EvdaniaObjekt.StateModelDB;

    public string Objektart
        => EvdaniaObjekt.Objektart;

    /// <summary>
    /// Delegats zum bestätigen von Änderungen, zB. wenn ein Objekt aus einer Model-DB gelöscht wird.
    /// </summary>
    public AcceptPendingChangeHandler PendingChange
    {
        get => EvdaniaObjekt.PendingChange;
        set
        {
            if (EvdaniaObjekt.PendingChange != value)
            {
                NotifyPropertyChangeStarted(nameof(PendingChange));
                EvdaniaObjekt.PendingChange = value;
                OnPropertyChanged(nameof(PendingChange));
                NotifyPropertyChangeFinished(nameof(PendingChange));
            }
        }
    }

    #endregion

    #endregion
}
