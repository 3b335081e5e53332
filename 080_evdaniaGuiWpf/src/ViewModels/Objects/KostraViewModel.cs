using System;
using System.ComponentModel;
using System.Windows;
using evdania.Gui.Wpf.Properties;
using Evdania.Gui.Controls;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;

namespace evdania.Gui.Wpf.ViewModels.Objects;

/// <summary>
/// Viewmodel for the <see cref="KostraDO"/>.
/// Contains properties and methods required for wpf-bindings to xaml-elements.
/// <br/>
/// [Source Generator] generated file.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
class KostraViewModel : ObjectsViewModelBase<KostraDO>
{
  /// <summary>
  /// Gets Help-ID.
  /// </summary>
  public override String HelpId => EvdaniaHelpTopicId_HystemExtran.KOSTRA_DWDDefinieren;

  public bool JahresabschnittVisible => EvdaniaObjekt.Typ <= EKostraTyp.KOS2010;

  public Visibility TableVisible => EvdaniaObjekt.Typ == EKostraTyp.Kostra2020 ? Visibility.Hidden : Visibility.Visible;

  public Visibility D12stdVisible => EvdaniaObjekt.Typ <= EKostraTyp.KOS2010R ? Visibility.Visible : Visibility.Collapsed;

  public Visibility D24stdVisible => EvdaniaObjekt.Typ == EKostraTyp.KOS2010R ? Visibility.Collapsed : Visibility.Visible;

  public Visibility D48stdVisible => EvdaniaObjekt.Typ == EKostraTyp.KostraTS ? Visibility.Visible : Visibility.Collapsed;

  /// <summary>
  /// Initializes a new instance of the <see cref="KostraViewModel"/> class.
  /// </summary>
  /// <param name="evdaniaObjekt">Initializes the viewmodel with the linked entity.</param>
  /// <param name="system">The system object.</param>
  public KostraViewModel(EvdaniaSystem system, KostraDO evdaniaObjekt)
    : base(system, evdaniaObjekt)
  {
    if (EvdaniaObjekt != null)
    {
      EvdaniaObjekt.PropetyChangedEvent += EvdaniaObjekt_PropetyChangedEvent;
    }
  }

  private void EvdaniaObjekt_PropetyChangedEvent(object sender, PropChangingEventArgs e)
  {
    if (e.PropertyName == nameof(EvdaniaObjekt.Typ)
      && EvdaniaObjekt.HasHoehen()
      && MessageBox.Show(Resources.FrageResetDatenKostra,
                       Resources.Warnung, MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
    {
      e.Cancel = true;
    }
  }

  protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
  {
    base.OnEntityPropertyChanged(sender, e);
    if (e.PropertyName == nameof(EvdaniaObjekt.Typ))
    {
      OnPropertyChanged(nameof(JahresabschnittVisible));
      OnPropertyChanged(nameof(TableVisible));
      OnPropertyChanged(nameof(D12stdVisible));
      OnPropertyChanged(nameof(D24stdVisible));
      OnPropertyChanged(nameof(D48stdVisible));
    }
  }

  /// <summary>
  /// Cleanup all events (mainly used in the wizards).
  /// </summary>
  public override void Cleanup()
  {
    if (EvdaniaObjekt != null)
      EvdaniaObjekt.PropetyChangedEvent -= EvdaniaObjekt_PropetyChangedEvent;
  }

  /// <summary>
  /// Gets or sets the 'Zeile' of the selected <see cref="EvdaniaObjektDO"/>.
  /// </summary>
  public Int32? Zeile
  {
    get { return EvdaniaObjekt.Zeile; }
    set
    {
      if (EvdaniaObjekt.Zeile != value)
      {
        NotifyPropertyChangeStarted("Zeile");
        EvdaniaObjekt.Zeile = value;
        OnPropertyChanged("Zeile");
        NotifyPropertyChangeFinished("Zeile");
      }
    }
  }

  /// <summary>
  /// Gets or sets the 'Spalte' of the selected <see cref="EvdaniaObjektDO"/>.
  /// </summary>
  public Int32? Spalte
  {
    get { return EvdaniaObjekt.Spalte; }
    set
    {
      if (EvdaniaObjekt.Spalte != value)
      {
        NotifyPropertyChangeStarted("Spalte");
        EvdaniaObjekt.Spalte = value;
        OnPropertyChanged("Spalte");
        NotifyPropertyChangeFinished("Spalte");
      }
    }
  }

  /// <summary>
  /// Gets or sets the 'Jahresabschnitt' of the selected <see cref="EvdaniaObjektDO"/>.
  /// </summary>
  public EJahresabschnitt Jahresabschnitt
  {
    get { return EvdaniaObjekt.Jahresabschnitt; }
    set
    {
      if (EvdaniaObjekt.Jahresabschnitt != value)
      {
        NotifyPropertyChangeStarted("Jahresabschnitt");
        EvdaniaObjekt.Jahresabschnitt = value;
        OnPropertyChanged("Jahresabschnitt");
        NotifyPropertyChangeFinished("Jahresabschnitt");
      }
    }
  }

  /// <summary>
  /// Gets or sets the 'T1D15min' of the selected <see cref="EvdaniaObjektDO"/>.
  /// </summary>
  public Double? T1D15min
  {
    get { return EvdaniaObjekt.T1D15min; }
    set
    {
      if (EvdaniaObjekt.T1D15min != value)
      {
        NotifyPropertyChangeStarted("T1D15min");
        EvdaniaObjekt.T1D15min = value;
        OnPropertyChanged("T1D15min");
        NotifyPropertyChangeFinished("T1D15min");
      }
    }
  }

  /// <summary>
  /// Gets or sets the 'T1D60min' of the selected <see cref="EvdaniaObjektDO"/>.
  /// </summary>
  public Double? T1D60min
  {
    get { return EvdaniaObjekt.T1D60min; }
    set
    {
      if (EvdaniaObjekt.T1D60min != value)
      {
        NotifyPropertyChangeStarted("T1D60min");
        EvdaniaObjekt.T1D60min = value;
        OnPropertyChanged("T1D60min");
        NotifyPropertyChangeFinished("T1D60min");
      }
    }
  }

  /// <summary>
  /// Gets or sets the 'T1D12std' of the selected <see cref="EvdaniaObjektDO"/>.
  /// </summary>
  public Double? T1D12std
  {
    get { return EvdaniaObjekt.T1D12std; }
    set
    {
      if (EvdaniaObjekt.T1D12std != value)
      {
        NotifyPropertyChangeStarted("T1D12std");
        EvdaniaObjekt.T1D12std = value;
        OnPropertyChanged("T1D12std");
        NotifyPropertyChangeFinished("T1D12std");
      }
    }
  }

  /// <summary>
  /// Gets or sets the 'T1D24std' of the selected <see cref="EvdaniaObjektDO"/>.
  /// </summary>
  public Double? T1D24std
  {
    get { return EvdaniaObjekt.T1D24std; }
    set
    {
      if (EvdaniaObjekt.T1D24std != value)
      {
        NotifyPropertyChangeStarted("T1D24std");
        EvdaniaObjekt.T1D24std = value;
        OnPropertyChanged("T1D24std");
        NotifyPropertyChangeFinished("T1D24std");
      }
    }
  }

  /// <summary>
  /// Gets or sets the 'T1D48std' of the selected <see cref="EvdaniaObjektDO"/>.
  /// </summary>
  public Double? T1D48std
  {
    get { return EvdaniaObjekt.T1D48std; }
    set
    {
      if (EvdaniaObjekt.T1D48std != value)
      {
        NotifyPropertyChangeStarted("T1D48std");
        EvdaniaObjekt.T1D48std = value;
        OnPropertyChanged("T1D48std");
        NotifyPropertyChangeFinished("T1D48std");
      }
    }
  }

  /// <summary>
  /// Gets or sets the 'T1D72std' of the selected <see cref="EvdaniaObjektDO"/>.
  /// </summary>
  public Double? T1D72std
  {
    get { return EvdaniaObjekt.T1D72std; }
    set
    {
      if (EvdaniaObjekt.T1D72std != value)
      {
        NotifyPropertyChangeStarted("T1D72std");
        EvdaniaObjekt.T1D72std = value;
        OnPropertyChanged("T1D72std");
        NotifyPropertyChangeFinished("T1D72std");
      }
    }
  }

  /// <summary>
  /// Gets or sets the 'T100D15min' of the selected <see cref="EvdaniaObjektDO"/>.
  /// </summary>
  public Double? T100D15min
  {
    get { return EvdaniaObjekt.T100D15min; }
    set
    {
      if (EvdaniaObjekt.T100D15min != value)
      {
        NotifyPropertyChangeStarted("T100D15min");
        EvdaniaObjekt.T100D15min = value;
        OnPropertyChanged("T100D15min");
        NotifyPropertyChangeFinished("T100D15min");
      }
    }
  }

  /// <summary>
  /// Gets or sets the 'T100D60min' of the selected <see cref="EvdaniaObjektDO"/>.
  /// </summary>
  public Double? T100D60min
  {
    get { return EvdaniaObjekt.T100D60min; }
    set
    {
      if (EvdaniaObjekt.T100D60min != value)
      {
        NotifyPropertyChangeStarted("T100D60min");
        EvdaniaObjekt.T100D60min = value;
        OnPropertyChanged("T100D60min");
        NotifyPropertyChangeFinished("T100D60min");
      }
    }
  }

  /// <summary>
  /// Gets or sets the 'T100D12std' of the selected <see cref="EvdaniaObjektDO"/>.
  /// </summary>
  public Double? T100D12std
  {
    get { return EvdaniaObjekt.T100D12std; }
    set
    {
      if (EvdaniaObjekt.T100D12std != value)
      {
        NotifyPropertyChangeStarted("T100D12std");
        EvdaniaObjekt.T100D12std = value;
        OnPropertyChanged("T100D12std");
        NotifyPropertyChangeFinished("T100D12std");
      }
    }
  }

  /// <summary>
  /// Gets or sets the 'T100D24std' of the selected <see cref="EvdaniaObjektDO"/>.
  /// </summary>
  public Double? T100D24std
  {
    get { return EvdaniaObjekt.T100D24std; }
    set
    {
      if (EvdaniaObjekt.T100D24std != value)
      {
        NotifyPropertyChangeStarted("T100D24std");
        EvdaniaObjekt.T100D24std = value;
        OnPropertyChanged("T100D24std");
        NotifyPropertyChangeFinished("T100D24std");
      }
    }
  }

  /// <summary>
  /// Gets or sets the 'T100D48std' of the selected <see cref="EvdaniaObjektDO"/>.
  /// </summary>
  public Double? T100D48std
  {
    get { return EvdaniaObjekt.T100D48std; }
    set
    {
      if (EvdaniaObjekt.T100D48std != value)
      {
        NotifyPropertyChangeStarted("T100D48std");
        EvdaniaObjekt.T100D48std = value;
        OnPropertyChanged("T100D48std");
        NotifyPropertyChangeFinished("T100D48std");
      }
    }
  }

  /// <summary>
  /// Gets or sets the 'T100D72std' of the selected <see cref="EvdaniaObjektDO"/>.
  /// </summary>
  public Double? T100D72std
  {
    get { return EvdaniaObjekt.T100D72std; }
    set
    {
      if (EvdaniaObjekt.T100D72std != value)
      {
        NotifyPropertyChangeStarted("T100D72std");
        EvdaniaObjekt.T100D72std = value;
        OnPropertyChanged("T100D72std");
        NotifyPropertyChangeFinished("T100D72std");
      }
    }
  }

  /// <summary>
  /// Gets or sets the 'Typ' of the selected <see cref="EvdaniaObjektDO"/>.
  /// </summary>
  public EKostraTyp Typ
  {
    get { return EvdaniaObjekt.Typ; }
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

  /// <summary>
  /// Gets or sets the 'LastModified' of the selected <see cref="EvdaniaObjektDO"/>.
  /// </summary>
  public DateTime LastModified
  {
    get { return EvdaniaObjekt.LastModified; }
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
  /// Gets the 'StateModelDB' of the selected <see cref="BaseEntity"/>.
  /// </summary>
  public BaseEntity.ERecordState StateModelDB
  {
    get { return EvdaniaObjekt.StateModelDB; }
  }

  /// <summary>
  ///   Gets the `Objektart` value on the selected `BaseEntity`.
  /// </summary>
  public String Objektart
  {
    get { return EvdaniaObjekt.Objektart; }
  }

  /// <summary>
  ///   Gets or sets the `PendingChange` value on the selected `BaseEntity`.
  /// </summary>
  public AcceptPendingChangeHandler PendingChange
  {
    get { return EvdaniaObjekt.PendingChange; }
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
