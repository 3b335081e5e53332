using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using CommunityToolkit.Mvvm.Input;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Point = NetTopologySuite.Geometries.Point;

namespace evdania.Gui.Wpf.ViewModels.Objects;

/// <summary>
/// Implements a view model for the business object RegenwasserbehandlungDO.
/// Provides properties and commands to access the objects data and to execute
/// business logic for the evdania hydraulic modelling database.
/// </summary>
/// <note type="implementnotes">
/// To change the behaviour of individual or all properties please connect to the
/// methods OnPropertyChanging and OnPropertyChanged defined in the ObjectsViewModelBase base class.
/// To get notified when the data of this instance changes, connect to the event 
/// System.ComponentModel.INotifyPropertyChanged.PropertyChanged offered by the base class.
/// </note>
[GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
internal class RegenwasserbehandlungViewModel : ObjectsViewModelBase<RegenwasserbehandlungDO>
{
    [GeneratedCode("CommunityToolkit.Mvvm.SourceGenerators.RelayCommandGenerator", "8.2.0.0")]
    private RelayCommand einzelflaecheErstellenCommand;

    [GeneratedCode("CommunityToolkit.Mvvm.SourceGenerators.RelayCommandGenerator", "8.2.0.0")]
    private RelayCommand<ICollection<object>> einzelFlaechenLoeschenCommand;

    /// <summary>
    /// Gets the AngeschlosseneEinzelflaechen CollectionViewSource.
    /// </summary>
    public CollectionViewSource AngeschlosseneEinzelflaechen { get; } = new CollectionViewSource();

    /// <summary>
    /// Initializes a new instance of the RegenwasserbehandlungViewModel class.
    /// </summary>
    /// <param name="system">The system object.</param>
    /// <param name="evdaniaObjekt">The <see cref="RegenwasserbehandlungDO"/> object for the view model.</param>
    public RegenwasserbehandlungViewModel(EvdaniaSystem system, RegenwasserbehandlungDO evdaniaObjekt)
        : base(system, evdaniaObjekt)
    {
        if (_evdaniaObjekt != null)
        {
            AngeschlosseneEinzelflaechen.Source = _evdaniaObjekt.ListRefs;
            AngeschlosseneEinzelflaechen.Filter += (_, args) => args.Accepted = args.Item is FlaecheDO;
        }
    }

    /// <summary>
    /// Starts the assignment of an object for the property named <paramref name="propertyName"/>
    /// and handles the result.
    /// </summary>
    /// <param name="propertyName">The name of the property that requested the object from user.</param>
    /// <note type="implementnotes">
    /// Sets the instance property to the result if the user completes the assignment.
    /// </note>
    protected override void StartAssignment(string propertyName)
    {
        switch (propertyName)
        {
            case nameof(RegenwasserbehandlungViewModel.Haltung):
                CustomActions.StartAssignment<RohrDO>(entity => EvdaniaObjekt.HaltungRef = entity);
                break;
        }
    }

    /// <summary>
    /// Executes the logic for the EinzelflaecheErstellen command.
    /// </summary>
    public void OnEinzelflaecheErstellen()
    {
        FlaecheDO element;
        using (GetUserInteractionToken(Properties.Resources.EinzelflaecheErstellen))
        {
            element = _system.CreateEntity<FlaecheDO>();
            element.RegenwasserbehandlungRef = EvdaniaObjekt;
        }
        element.ShowDialog();
    }

    public void OnEinzelFlaechenLoeschen(ICollection<object> businessEntities)
    {
        if (!businessEntities.Any())
        {
            return;
        }

        // Confirmation required
        if (MessageBox.Show(Properties.Resources.ElementeLoeschenFrage, Properties.Resources.Frage, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
        {
            return;
        }

        using (GetUserInteractionToken(Properties.Resources.EinzelflaechenLoeschen))
        {
            var list = businessEntities.ToList();
            foreach (var entity in list)
            {
                if (entity is FlaecheDO businessEntity)
                {
                    _system.Delete(businessEntity);
                }
            }
        }
    }


    /// <summary>
    /// Gets an identifier which should be passed to the <see cref="HelpProvider" /> by a call to <see cref="M:Evdania.Gui.Controls.HelpProvider.ShowTopic(System.String)" />
    /// </summary>
    public override string HelpId => EvdaniaHelpTopicId_HystemExtran.RegenwasserbehandlungDefinieren;

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public long? GipsObjectExt_Handle
    {
        get { return EvdaniaObjekt.GipsObjectExt_Handle; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// If the corresponding property does not have a set method the methods OnPropertyChanging and 
    /// OnPropertyChanged are not called.
    /// </note>
    public string GipsObjectExt_Configuration { get { return EvdaniaObjekt.GipsObjectExt_Configuration; } }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public bool GipsObjectExt_Redraw
    {
        get { return EvdaniaObjekt.GipsObjectExt_Redraw; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public int? GipsObjectExt_ConfigurationId
    {
        get { return EvdaniaObjekt.GipsObjectExt_ConfigurationId; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj
    {
        get { return EvdaniaObjekt.GipsObjectExt_ConfigurationObj; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public short? GipsObjectExt_ColorIndex
    {
        get { return EvdaniaObjekt.GipsObjectExt_ColorIndex; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public bool GipsObjectExt_ZusatzInfo
    {
        get { return EvdaniaObjekt.GipsObjectExt_ZusatzInfo; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public string GipsObjectExt_ZusatzInfo2
    {
        get { return EvdaniaObjekt.GipsObjectExt_ZusatzInfo2; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public long? GipsObjectExt_LastHandle
    {
        get { return EvdaniaObjekt.GipsObjectExt_LastHandle; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public Evdania.Extran.Simulation.ERegenwasserbehandlungTyp Typ
    {
        get { return EvdaniaObjekt.Typ; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public string Strasse
    {
        get { return EvdaniaObjekt.Strasse; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public StrasseDO StrasseRef
    {
        get { return EvdaniaObjekt.StrasseRef; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public Evdania.Extran.Simulation.EPlanungsstatus Planungsstatus
    {
        get { return EvdaniaObjekt.Planungsstatus; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double Volumen1
    {
        get { return EvdaniaObjekt.Volumen1; }

        set
        {
            if (EvdaniaObjekt.Volumen1 != value)
            {
                NotifyPropertyChangeStarted(nameof(Volumen1));
                EvdaniaObjekt.Volumen1 = value;
                OnPropertyChanged(nameof(Volumen1));
                NotifyPropertyChangeFinished(nameof(Volumen1));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double Volumen2
    {
        get { return EvdaniaObjekt.Volumen2; }

        set
        {
            if (EvdaniaObjekt.Volumen2 != value)
            {
                NotifyPropertyChangeStarted(nameof(Volumen2));
                EvdaniaObjekt.Volumen2 = value;
                OnPropertyChanged(nameof(Volumen2));
                NotifyPropertyChangeFinished(nameof(Volumen2));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double Flaeche1
    {
        get { return EvdaniaObjekt.Flaeche1; }

        set
        {
            if (EvdaniaObjekt.Flaeche1 != value)
            {
                NotifyPropertyChangeStarted(nameof(Flaeche1));
                EvdaniaObjekt.Flaeche1 = value;
                OnPropertyChanged(nameof(Flaeche1));
                NotifyPropertyChangeFinished(nameof(Flaeche1));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double Flaeche2
    {
        get { return EvdaniaObjekt.Flaeche2; }

        set
        {
            if (EvdaniaObjekt.Flaeche2 != value)
            {
                NotifyPropertyChangeStarted(nameof(Flaeche2));
                EvdaniaObjekt.Flaeche2 = value;
                OnPropertyChanged(nameof(Flaeche2));
                NotifyPropertyChangeFinished(nameof(Flaeche2));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public string Haltung
    {
        get { return EvdaniaObjekt.Haltung; }

        set
        {
            if (EvdaniaObjekt.Haltung != value)
            {
                NotifyPropertyChangeStarted(nameof(Haltung));
                EvdaniaObjekt.Haltung = value;
                OnPropertyChanged(nameof(Haltung));
                NotifyPropertyChangeFinished(nameof(Haltung));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public RohrDO HaltungRef
    {
        get { return EvdaniaObjekt.HaltungRef; }

        set
        {
            if (EvdaniaObjekt.HaltungRef != value)
            {
                NotifyPropertyChangeStarted(nameof(HaltungRef));
                EvdaniaObjekt.HaltungRef = value;
                OnPropertyChanged(nameof(HaltungRef));
                NotifyPropertyChangeFinished(nameof(HaltungRef));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double HydrLeitfaehigkeit1
    {
        get { return EvdaniaObjekt.HydrLeitfaehigkeit1; }

        set
        {
            if (EvdaniaObjekt.HydrLeitfaehigkeit1 != value)
            {
                NotifyPropertyChangeStarted(nameof(HydrLeitfaehigkeit1));
                EvdaniaObjekt.HydrLeitfaehigkeit1 = value;
                OnPropertyChanged(nameof(HydrLeitfaehigkeit1));
                NotifyPropertyChangeFinished(nameof(HydrLeitfaehigkeit1));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double HydrLeitfaehigkeit2
    {
        get { return EvdaniaObjekt.HydrLeitfaehigkeit2; }

        set
        {
            if (EvdaniaObjekt.HydrLeitfaehigkeit2 != value)
            {
                NotifyPropertyChangeStarted(nameof(HydrLeitfaehigkeit2));
                EvdaniaObjekt.HydrLeitfaehigkeit2 = value;
                OnPropertyChanged(nameof(HydrLeitfaehigkeit2));
                NotifyPropertyChangeFinished(nameof(HydrLeitfaehigkeit2));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double Drosselleistung
    {
        get { return EvdaniaObjekt.Drosselleistung; }

        set
        {
            if (EvdaniaObjekt.Drosselleistung != value)
            {
                NotifyPropertyChangeStarted(nameof(Drosselleistung));
                EvdaniaObjekt.Drosselleistung = value;
                OnPropertyChanged(nameof(Drosselleistung));
                NotifyPropertyChangeFinished(nameof(Drosselleistung));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public bool UeberlaufInKanalnetz
    {
        get { return EvdaniaObjekt.UeberlaufInKanalnetz; }

        set
        {
            if (EvdaniaObjekt.UeberlaufInKanalnetz != value)
            {
                NotifyPropertyChangeStarted(nameof(UeberlaufInKanalnetz));
                EvdaniaObjekt.UeberlaufInKanalnetz = value;
                OnPropertyChanged(nameof(UeberlaufInKanalnetz));
                NotifyPropertyChangeFinished(nameof(UeberlaufInKanalnetz));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public bool UeberlaufMuldeRigole
    {
        get { return EvdaniaObjekt.UeberlaufMuldeRigole; }

        set
        {
            if (EvdaniaObjekt.UeberlaufMuldeRigole != value)
            {
                NotifyPropertyChangeStarted(nameof(UeberlaufMuldeRigole));
                EvdaniaObjekt.UeberlaufMuldeRigole = value;
                OnPropertyChanged(nameof(UeberlaufMuldeRigole));
                NotifyPropertyChangeFinished(nameof(UeberlaufMuldeRigole));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public short Drainage
    {
        get { return EvdaniaObjekt.Drainage; }

        set
        {
            if (EvdaniaObjekt.Drainage != value)
            {
                NotifyPropertyChangeStarted(nameof(Drainage));
                EvdaniaObjekt.Drainage = value;
                OnPropertyChanged(nameof(Drainage));
                NotifyPropertyChangeFinished(nameof(Drainage));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double Flaeche1qm
    {
        get { return EvdaniaObjekt.Flaeche1qm; }

        set
        {
            if (EvdaniaObjekt.Flaeche1qm != value)
            {
                NotifyPropertyChangeStarted(nameof(Flaeche1qm));
                EvdaniaObjekt.Flaeche1qm = value;
                OnPropertyChanged(nameof(Flaeche1qm));
                NotifyPropertyChangeFinished(nameof(Flaeche1qm));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double Flaeche2qm
    {
        get { return EvdaniaObjekt.Flaeche2qm; }

        set
        {
            if (EvdaniaObjekt.Flaeche2qm != value)
            {
                NotifyPropertyChangeStarted(nameof(Flaeche2qm));
                EvdaniaObjekt.Flaeche2qm = value;
                OnPropertyChanged(nameof(Flaeche2qm));
                NotifyPropertyChangeFinished(nameof(Flaeche2qm));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double AbefAngeschlossen
    {
        get { return EvdaniaObjekt.AbefAngeschlossen; }

        set
        {
            if (EvdaniaObjekt.AbefAngeschlossen != value)
            {
                NotifyPropertyChangeStarted(nameof(AbefAngeschlossen));
                EvdaniaObjekt.AbefAngeschlossen = value;
                OnPropertyChanged(nameof(AbefAngeschlossen));
                NotifyPropertyChangeFinished(nameof(AbefAngeschlossen));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double AunbefAngeschlossen
    {
        get { return EvdaniaObjekt.AunbefAngeschlossen; }

        set
        {
            if (EvdaniaObjekt.AunbefAngeschlossen != value)
            {
                NotifyPropertyChangeStarted(nameof(AunbefAngeschlossen));
                EvdaniaObjekt.AunbefAngeschlossen = value;
                OnPropertyChanged(nameof(AunbefAngeschlossen));
                NotifyPropertyChangeFinished(nameof(AunbefAngeschlossen));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double Zufluss
    {
        get { return EvdaniaObjekt.Zufluss; }

        set
        {
            if (EvdaniaObjekt.Zufluss != value)
            {
                NotifyPropertyChangeStarted(nameof(Zufluss));
                EvdaniaObjekt.Zufluss = value;
                OnPropertyChanged(nameof(Zufluss));
                NotifyPropertyChangeFinished(nameof(Zufluss));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double AbflussKanal
    {
        get { return EvdaniaObjekt.AbflussKanal; }

        set
        {
            if (EvdaniaObjekt.AbflussKanal != value)
            {
                NotifyPropertyChangeStarted(nameof(AbflussKanal));
                EvdaniaObjekt.AbflussKanal = value;
                OnPropertyChanged(nameof(AbflussKanal));
                NotifyPropertyChangeFinished(nameof(AbflussKanal));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double Versickerung
    {
        get { return EvdaniaObjekt.Versickerung; }

        set
        {
            if (EvdaniaObjekt.Versickerung != value)
            {
                NotifyPropertyChangeStarted(nameof(Versickerung));
                EvdaniaObjekt.Versickerung = value;
                OnPropertyChanged(nameof(Versickerung));
                NotifyPropertyChangeFinished(nameof(Versickerung));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double AbflussOberflaeche
    {
        get { return EvdaniaObjekt.AbflussOberflaeche; }

        set
        {
            if (EvdaniaObjekt.AbflussOberflaeche != value)
            {
                NotifyPropertyChangeStarted(nameof(AbflussOberflaeche));
                EvdaniaObjekt.AbflussOberflaeche = value;
                OnPropertyChanged(nameof(AbflussOberflaeche));
                NotifyPropertyChangeFinished(nameof(AbflussOberflaeche));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public Point Geometry
    {
        get { return EvdaniaObjekt.Geometry; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double Restvolumen
    {
        get { return EvdaniaObjekt.Restvolumen; }

        set
        {
            if (EvdaniaObjekt.Restvolumen != value)
            {
                NotifyPropertyChangeStarted(nameof(Restvolumen));
                EvdaniaObjekt.Restvolumen = value;
                OnPropertyChanged(nameof(Restvolumen));
                NotifyPropertyChangeFinished(nameof(Restvolumen));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double MaxVolumen
    {
        get { return EvdaniaObjekt.MaxVolumen; }

        set
        {
            if (EvdaniaObjekt.MaxVolumen != value)
            {
                NotifyPropertyChangeStarted(nameof(MaxVolumen));
                EvdaniaObjekt.MaxVolumen = value;
                OnPropertyChanged(nameof(MaxVolumen));
                NotifyPropertyChangeFinished(nameof(MaxVolumen));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double? MaxAbflussspende
    {
        get { return EvdaniaObjekt.MaxAbflussspende; }

        set
        {
            if (EvdaniaObjekt.MaxAbflussspende != value)
            {
                NotifyPropertyChangeStarted(nameof(MaxAbflussspende));
                EvdaniaObjekt.MaxAbflussspende = value;
                OnPropertyChanged(nameof(MaxAbflussspende));
                NotifyPropertyChangeFinished(nameof(MaxAbflussspende));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double MinDrosselleistung
    {
        get { return EvdaniaObjekt.MinDrosselleistung; }

        set
        {
            if (EvdaniaObjekt.MinDrosselleistung != value)
            {
                NotifyPropertyChangeStarted(nameof(MinDrosselleistung));
                EvdaniaObjekt.MinDrosselleistung = value;
                OnPropertyChanged(nameof(MinDrosselleistung));
                NotifyPropertyChangeFinished(nameof(MinDrosselleistung));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double AngeschlFlaeche
    {
        get { return EvdaniaObjekt.AngeschlFlaeche; }

        set
        {
            if (EvdaniaObjekt.AngeschlFlaeche != value)
            {
                NotifyPropertyChangeStarted(nameof(AngeschlFlaeche));
                EvdaniaObjekt.AngeschlFlaeche = value;
                OnPropertyChanged(nameof(AngeschlFlaeche));
                NotifyPropertyChangeFinished(nameof(AngeschlFlaeche));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double FaktorVerdunstung
    {
        get { return EvdaniaObjekt.FaktorVerdunstung; }

        set
        {
            if (EvdaniaObjekt.FaktorVerdunstung != value)
            {
                NotifyPropertyChangeStarted(nameof(FaktorVerdunstung));
                EvdaniaObjekt.FaktorVerdunstung = value;
                OnPropertyChanged(nameof(FaktorVerdunstung));
                NotifyPropertyChangeFinished(nameof(FaktorVerdunstung));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double Verdunstung
    {
        get { return EvdaniaObjekt.Verdunstung; }

        set
        {
            if (EvdaniaObjekt.Verdunstung != value)
            {
                NotifyPropertyChangeStarted(nameof(Verdunstung));
                EvdaniaObjekt.Verdunstung = value;
                OnPropertyChanged(nameof(Verdunstung));
                NotifyPropertyChangeFinished(nameof(Verdunstung));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public bool EntleerungBeiRegen
    {
        get { return EvdaniaObjekt.EntleerungBeiRegen; }

        set
        {
            if (EvdaniaObjekt.EntleerungBeiRegen != value)
            {
                NotifyPropertyChangeStarted(nameof(EntleerungBeiRegen));
                EvdaniaObjekt.EntleerungBeiRegen = value;
                OnPropertyChanged(nameof(EntleerungBeiRegen));
                NotifyPropertyChangeFinished(nameof(EntleerungBeiRegen));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public EEntleerungRWN EntleerungTyp
    {
        get { return EvdaniaObjekt.EntleerungTyp; }

        set
        {
            if (EvdaniaObjekt.EntleerungTyp != value)
            {
                NotifyPropertyChangeStarted(nameof(EntleerungTyp));
                EvdaniaObjekt.EntleerungTyp = value;
                OnPropertyChanged(nameof(EntleerungTyp));
                NotifyPropertyChangeFinished(nameof(EntleerungTyp));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double EntleerungDirekt
    {
        get { return EvdaniaObjekt.EntleerungDirekt; }

        set
        {
            if (EvdaniaObjekt.EntleerungDirekt != value)
            {
                NotifyPropertyChangeStarted(nameof(EntleerungDirekt));
                EvdaniaObjekt.EntleerungDirekt = value;
                OnPropertyChanged(nameof(EntleerungDirekt));
                NotifyPropertyChangeFinished(nameof(EntleerungDirekt));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public int EntleerungAnzEinwohner
    {
        get { return EvdaniaObjekt.EntleerungAnzEinwohner; }

        set
        {
            if (EvdaniaObjekt.EntleerungAnzEinwohner != value)
            {
                NotifyPropertyChangeStarted(nameof(EntleerungAnzEinwohner));
                EvdaniaObjekt.EntleerungAnzEinwohner = value;
                OnPropertyChanged(nameof(EntleerungAnzEinwohner));
                NotifyPropertyChangeFinished(nameof(EntleerungAnzEinwohner));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double EntleerungWasserverbrauch
    {
        get { return EvdaniaObjekt.EntleerungWasserverbrauch; }

        set
        {
            if (EvdaniaObjekt.EntleerungWasserverbrauch != value)
            {
                NotifyPropertyChangeStarted(nameof(EntleerungWasserverbrauch));
                EvdaniaObjekt.EntleerungWasserverbrauch = value;
                OnPropertyChanged(nameof(EntleerungWasserverbrauch));
                NotifyPropertyChangeFinished(nameof(EntleerungWasserverbrauch));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public string Zeitmuster
    {
        get { return EvdaniaObjekt.Zeitmuster; }

        set
        {
            if (EvdaniaObjekt.Zeitmuster != value)
            {
                NotifyPropertyChangeStarted(nameof(Zeitmuster));
                EvdaniaObjekt.Zeitmuster = value;
                OnPropertyChanged(nameof(Zeitmuster));
                NotifyPropertyChangeFinished(nameof(Zeitmuster));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public ZeitmusterDO ZeitmusterRef
    {
        get { return EvdaniaObjekt.ZeitmusterRef; }

        set
        {
            if (EvdaniaObjekt.ZeitmusterRef != value)
            {
                NotifyPropertyChangeStarted(nameof(ZeitmusterRef));
                EvdaniaObjekt.ZeitmusterRef = value;
                OnPropertyChanged(nameof(ZeitmusterRef));
                NotifyPropertyChangeFinished(nameof(ZeitmusterRef));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double EntnahmeVolumen
    {
        get { return EvdaniaObjekt.EntnahmeVolumen; }

        set
        {
            if (EvdaniaObjekt.EntnahmeVolumen != value)
            {
                NotifyPropertyChangeStarted(nameof(EntnahmeVolumen));
                EvdaniaObjekt.EntnahmeVolumen = value;
                OnPropertyChanged(nameof(EntnahmeVolumen));
                NotifyPropertyChangeFinished(nameof(EntnahmeVolumen));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double DraenrohrsohleUeberRigolensohle
    {
        get { return EvdaniaObjekt.DraenrohrsohleUeberRigolensohle; }

        set
        {
            if (EvdaniaObjekt.DraenrohrsohleUeberRigolensohle != value)
            {
                NotifyPropertyChangeStarted(nameof(DraenrohrsohleUeberRigolensohle));
                EvdaniaObjekt.DraenrohrsohleUeberRigolensohle = value;
                OnPropertyChanged(nameof(DraenrohrsohleUeberRigolensohle));
                NotifyPropertyChangeFinished(nameof(DraenrohrsohleUeberRigolensohle));
            }
        }
    }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double? XKoordinate
    {
        get { return EvdaniaObjekt.XKoordinate; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public double? YKoordinate
    {
        get { return EvdaniaObjekt.YKoordinate; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// If the corresponding property does not have a set method the methods OnPropertyChanging and 
    /// OnPropertyChanged are not called.
    /// </note>
    public bool IstKnoten { get { return EvdaniaObjekt.IstKnoten; } }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public int? Color
    {
        get { return EvdaniaObjekt.Color; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// If the corresponding property does not have a set method the methods OnPropertyChanging and 
    /// OnPropertyChanged are not called.
    /// </note>
    public System.Drawing.Color? DisplayColor { get { return EvdaniaObjekt.DisplayColor; } }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public short? ColorIndex
    {
        get { return EvdaniaObjekt.ColorIndex; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public bool Visible
    {
        get { return EvdaniaObjekt.Visible; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public string ColorLayerName
    {
        get { return EvdaniaObjekt.ColorLayerName; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public System.DateTime LastModified
    {
        get { return EvdaniaObjekt.LastModified; }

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

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// If the corresponding property does not have a set method the methods OnPropertyChanging and 
    /// OnPropertyChanged are not called.
    /// </note>
    public Evdania.Business.Framework.BaseEntity.ERecordState StateModelDB { get { return EvdaniaObjekt.StateModelDB; } }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// If the corresponding property does not have a set method the methods OnPropertyChanging and 
    /// OnPropertyChanged are not called.
    /// </note>
    public string Objektart { get { return EvdaniaObjekt.Objektart; } }

    /// <summary> 
    /// Provides a proxy for the corresponding Property in the EvdaniaObjekt
    /// </summary>
    /// <returns>returns the corresponding property value of the EvdaniaObjekt</returns>
    /// <note type="implementnotes">
    /// In set the method NotifyPropertyChangeStarted is called first. Then the corresponding property value is
    /// set and the method OnPropertyChanged is called.
    /// </note>
    public Evdania.Business.Framework.AcceptPendingChangeHandler PendingChange
    {
        get { return EvdaniaObjekt.PendingChange; }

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

    #region GENERIC_COMMANDS

    /// <summary>
    /// Gets the command for parameterless command EinzelflaecheErstellen.
    /// Executes the method OnEinzelflaecheErstellen.
    /// </summary>
    [GeneratedCode("CommunityToolkit.Mvvm.SourceGenerators.RelayCommandGenerator", "8.2.0.0")]
    [ExcludeFromCodeCoverage]
    public IRelayCommand EinzelflaecheErstellenCommand
    {
        get
        {
            einzelflaecheErstellenCommand ??= new RelayCommand(OnEinzelflaecheErstellen);
            return einzelflaecheErstellenCommand;
        }
    }

    /// <summary>
    /// Gets the command for command EinzelFlaechenLoeschen with single parameter businessEntities.
    /// Executes the method OnEinzelFlaechenLoeschen with a parameter of the specified type.
    /// </summary>
    [GeneratedCode("CommunityToolkit.Mvvm.SourceGenerators.RelayCommandGenerator", "8.2.0.0")]
    [ExcludeFromCodeCoverage]
    public IRelayCommand<ICollection<object>> EinzelFlaechenLoeschenCommand
    {
        get
        {
            einzelFlaechenLoeschenCommand ??= new RelayCommand<ICollection<object>>(OnEinzelFlaechenLoeschen);
            return einzelFlaechenLoeschenCommand;
        }
    }

    #endregion // GENERIC_COMMANDS
}
