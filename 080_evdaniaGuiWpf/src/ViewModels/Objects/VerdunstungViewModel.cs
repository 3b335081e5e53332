using System.CodeDom.Compiler;
using Evdania.Business.Framework;
using Evdania.Extran;
using Evdania.Extran.Data.DataObjects;
using evdania.Gui.Wpf.Properties;
using Evdania.Gui.Controls;
using System;

namespace evdania.Gui.Wpf.ViewModels.Objects;
[GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
internal class VerdunstungViewModel : ObjectsViewModelBase<VerdunstungDO>
{

  public VerdunstungViewModel(EvdaniaSystem system, VerdunstungDO objekt) : base(system, objekt)
  {
  }
  public override string HelpId
  {
    get => EvdaniaHelpTopicId_HystemExtran.VerdunstungDefinieren;
  }

  public System.Boolean Jahresgang
  {
    get => EvdaniaObjekt.Jahresgang;
    set
    {
      if (EvdaniaObjekt.Jahresgang != value)
      {
        NotifyPropertyChangeStarted("Jahresgang");
        EvdaniaObjekt.Jahresgang = value;
        base.OnPropertyChanged("Jahresgang");
        NotifyPropertyChangeFinished("Jahresgang");
      }
    }
  }

  public System.Boolean Tagesgang
  {
    get => EvdaniaObjekt.Tagesgang;
    set
    {
      if (EvdaniaObjekt.Tagesgang != value)
      {
        NotifyPropertyChangeStarted("Tagesgang");
        EvdaniaObjekt.Tagesgang = value;
        base.OnPropertyChanged("Tagesgang");
        NotifyPropertyChangeFinished("Tagesgang");
      }
    }
  }

  public System.Boolean VerdunstungBeiRegen
  {
    get => EvdaniaObjekt.VerdunstungBeiRegen;
    set
    {
      if (EvdaniaObjekt.VerdunstungBeiRegen != value)
      {
        NotifyPropertyChangeStarted("VerdunstungBeiRegen");
        EvdaniaObjekt.VerdunstungBeiRegen = value;
        base.OnPropertyChanged("VerdunstungBeiRegen");
        NotifyPropertyChangeFinished("VerdunstungBeiRegen");
      }
    }
  }

  public EVerdunstung Typ
  {
    get => EvdaniaObjekt.Typ;
    set
    {
      if (EvdaniaObjekt.Typ != value)
      {
        NotifyPropertyChangeStarted("Typ");
        EvdaniaObjekt.Typ = value;
        base.OnPropertyChanged("Typ");
        NotifyPropertyChangeFinished("Typ");
      }
    }
  }

  public System.Double Verdunstungshoehe
  {
    get => EvdaniaObjekt.Verdunstungshoehe;
    set
    {
      if (EvdaniaObjekt.Verdunstungshoehe != value)
      {
        NotifyPropertyChangeStarted("Verdunstungshoehe");
        EvdaniaObjekt.Verdunstungshoehe = value;
        base.OnPropertyChanged("Verdunstungshoehe");
        NotifyPropertyChangeFinished("Verdunstungshoehe");
      }
    }
  }

  public System.String Zeitmuster
  {
    get => EvdaniaObjekt.Zeitmuster;
    set
    {
      if (EvdaniaObjekt.Zeitmuster != value)
      {
        NotifyPropertyChangeStarted("Zeitmuster");
        EvdaniaObjekt.Zeitmuster = value;
        base.OnPropertyChanged("Zeitmuster");
        NotifyPropertyChangeFinished("Zeitmuster");
      }
    }
  }

  public ZeitmusterDO ZeitmusterRef
  {
    get => EvdaniaObjekt.ZeitmusterRef;
    set
    {
      if (EvdaniaObjekt.ZeitmusterRef != value)
      {
        NotifyPropertyChangeStarted("ZeitmusterRef");
        EvdaniaObjekt.ZeitmusterRef = value;
        base.OnPropertyChanged("ZeitmusterRef");
        NotifyPropertyChangeFinished("ZeitmusterRef");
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
