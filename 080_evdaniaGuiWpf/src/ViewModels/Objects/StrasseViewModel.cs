using System.CodeDom.Compiler;
using Evdania.Business.Framework;
using Evdania.Extran;
using Evdania.Extran.Data.DataObjects;
using evdania.Gui.Wpf.Properties;
using System.Collections.Specialized;
using System.Windows.Data;
using Evdania.Gui.Controls;
using System;

namespace evdania.Gui.Wpf.ViewModels.Objects;
[GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
internal class StrasseViewModel : ObjectsViewModelBase<StrasseDO>
{
  private System.Collections.Generic.List<RohrDO> rohrRefs;


  public string lblHaltungen { get; set; }
  public CollectionViewSource Haltungen { get; } = new CollectionViewSource();

  public StrasseViewModel(EvdaniaSystem system, StrasseDO objekt) : base(system, objekt)
  {

    this.GetListeHaltungen();
      ((EntityList<IBusinessEntity>)objekt.ListRefs).CollectionChanged += OnCollectionChanged;

  }

  private void GetListeHaltungen()
  {
    if (_evdaniaObjekt != null)
    {
      var listRefs = _evdaniaObjekt.ListRefs;
      rohrRefs = listRefs.FindAllOfType<RohrDO>();
      Haltungen.Source = rohrRefs;
    }

    if (rohrRefs == null || rohrRefs.Count == 0)
    {
      lblHaltungen = Resources.StrasseAnzHaltungKeine;
    }
    else if (rohrRefs.Count == 1)
    {
      lblHaltungen = Resources.StrasseAnzHaltungEine;
    }
    else
    {
      lblHaltungen = string.Format(Resources.StrasseAnzHaltungMehrere, rohrRefs.Count.ToString());
    }
  }

  private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
  {
    this.GetListeHaltungen();
    base.OnPropertyChanged("lblHaltungen");
  }
  public override string HelpId
  {
    get => EvdaniaHelpTopicId_HystemExtran.StrassenDefinieren;
  }

  public string Kuerzel
  {
    get => EvdaniaObjekt.Kuerzel;
    set
    {
      if (EvdaniaObjekt.Kuerzel != value)
      {
        NotifyPropertyChangeStarted("Kuerzel");
        EvdaniaObjekt.Kuerzel = value;
        base.OnPropertyChanged("Kuerzel");
        NotifyPropertyChangeFinished("Kuerzel");
      }
    }
  }

  public System.Nullable<System.Int32> Color
  {
    get => EvdaniaObjekt.Color;
    set
    {
      if (EvdaniaObjekt.Color != value)
      {
        NotifyPropertyChangeStarted("Color");
        EvdaniaObjekt.Color = value;
        base.OnPropertyChanged("Color");
        NotifyPropertyChangeFinished("Color");
      }
    }
  }

  public System.Nullable<System.Drawing.Color> DisplayColor
  {
    get => EvdaniaObjekt.DisplayColor;
  }

  public System.Nullable<System.Int16> ColorIndex
  {
    get => EvdaniaObjekt.ColorIndex;
    set
    {
      if (EvdaniaObjekt.ColorIndex != value)
      {
        NotifyPropertyChangeStarted("ColorIndex");
        EvdaniaObjekt.ColorIndex = value;
        base.OnPropertyChanged("ColorIndex");
        NotifyPropertyChangeFinished("ColorIndex");
      }
    }
  }

  public System.Boolean Visible
  {
    get => EvdaniaObjekt.Visible;
    set
    {
      if (EvdaniaObjekt.Visible != value)
      {
        NotifyPropertyChangeStarted("Visible");
        EvdaniaObjekt.Visible = value;
        base.OnPropertyChanged("Visible");
        NotifyPropertyChangeFinished("Visible");
      }
    }
  }

  public System.String ColorLayerName
  {
    get => EvdaniaObjekt.ColorLayerName;
    set
    {
      if (EvdaniaObjekt.ColorLayerName != value)
      {
        NotifyPropertyChangeStarted("ColorLayerName");
        EvdaniaObjekt.ColorLayerName = value;
        base.OnPropertyChanged("ColorLayerName");
        NotifyPropertyChangeFinished("ColorLayerName");
      }
    }
  }

  public System.DateTime LastModified
  {
    get => EvdaniaObjekt.LastModified;
    set
    {
      if (EvdaniaObjekt.LastModified != value)
      {
        NotifyPropertyChangeStarted("LastModified");
        EvdaniaObjekt.LastModified = value;
        base.OnPropertyChanged("LastModified");
        NotifyPropertyChangeFinished("LastModified");
      }
    }
  }

  public BaseEntity.ERecordState StateModelDB
  {
    get => EvdaniaObjekt.StateModelDB;
  }

  public System.String Objektart
  {
    get => EvdaniaObjekt.Objektart;
  }

  public AcceptPendingChangeHandler PendingChange
  {
    get => EvdaniaObjekt.PendingChange;
    set
    {
      if (EvdaniaObjekt.PendingChange != value)
      {
        NotifyPropertyChangeStarted("PendingChange");
        EvdaniaObjekt.PendingChange = value;
        base.OnPropertyChanged("PendingChange");
        NotifyPropertyChangeFinished("PendingChange");
      }
    }
  }



}
