using System.Windows;
using Evdania.Business.Framework;
using Evdania.Extran;
using Evdania.Extran.Data.DataObjects;
using evdania.Gui.Wpf.Properties;
using Evdania.Gui.Controls;
using System;

namespace evdania.Gui.Wpf.ViewModels.Objects;
[System.CodeDom.Compiler.GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
internal class VarianteViewModel : BaseMetaGruppeViewModel<MetagruppeVarianteDO>
{

  public VarianteViewModel(EvdaniaSystem system, MetagruppeVarianteDO obj) : base(system, obj)
  {
    obj.AddMetagruppenZuordnungEventHandler();

  }
  public override string HelpId
  {
    get => EvdaniaHelpTopicId_HystemExtran.VariantenDefinieren;
  }
  public override string GruppenHeaderText
  {
    get => Resources.GruppenUndAenderungenDerVariante;
  }
  public override Visibility DateinameVisibility
  {
    get => Visibility.Visible;
  }

  public override Visibility NameVisibility
  {
    get => Visibility.Hidden;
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
