using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;

namespace evdania.Gui.Wpf.ViewModels.Objects;

[GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
internal class GipsArrowConfigurationViewModel : ObjectsViewModelBase<GipsArrowConfigurationDO>
{
	public GipsArrowConfigurationViewModel(EvdaniaSystem system, GipsArrowConfigurationDO obj) : base(system, obj)
	{
		obj.PropertyChanged += Entity_PropertyChanged;
	}

	private void Entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		EvdaniaObjekt.HasChanged = true;
	}

	public override void Cleanup()
	{
		base.Cleanup();
		EvdaniaObjekt.PropertyChanged -= Entity_PropertyChanged;
	}

	public override string HelpId => EvdaniaHelpTopicId_Gesamt.GipsLayer;

  public short ColorIndex 
        {
        get {return EvdaniaObjekt.ColorIndex;}
        set { 
	        if (EvdaniaObjekt.ColorIndex != value) 
	        { 
                    NotifyPropertyChangeStarted("ColorIndex");
        	
                    EvdaniaObjekt.ColorIndex = value; 
                    OnPropertyChanged(nameof(ColorIndex));
                     
                    NotifyPropertyChangeFinished("ColorIndex");
                }
         }
    }
public bool MidPosition 
        {
        get {return EvdaniaObjekt.MidPosition;}
        set { 
	        if (EvdaniaObjekt.MidPosition != value) 
	        { 
                    NotifyPropertyChangeStarted("MidPosition");
        	
                    EvdaniaObjekt.MidPosition = value; 
                    OnPropertyChanged(nameof(MidPosition));
                     
                    NotifyPropertyChangeFinished("MidPosition");
                }
         }
    }
public double Laenge 
        {
        get {return EvdaniaObjekt.Laenge;}
        set { 
	        if (EvdaniaObjekt.Laenge != value) 
	        { 
                    NotifyPropertyChangeStarted("Laenge");
        	
                    EvdaniaObjekt.Laenge = value; 
                    OnPropertyChanged(nameof(Laenge));
                     
                    NotifyPropertyChangeFinished("Laenge");
                }
         }
    }
public double Angle 
        {
        get {return EvdaniaObjekt.Angle;}
        set { 
	        if (EvdaniaObjekt.Angle != value) 
	        { 
                    NotifyPropertyChangeStarted("Angle");
        	
                    EvdaniaObjekt.Angle = value; 
                    OnPropertyChanged(nameof(Angle));
                     
                    NotifyPropertyChangeFinished("Angle");
                }
         }
    }
public DateTime LastModified 
        {
        get {return EvdaniaObjekt.LastModified;}
        set { 
	        if (EvdaniaObjekt.LastModified != value) 
	        { 
                    NotifyPropertyChangeStarted("LastModified");
        	
                    EvdaniaObjekt.LastModified = value; 
                    OnPropertyChanged(nameof(LastModified));
                     
                    NotifyPropertyChangeFinished("LastModified");
                }
         }
    }
public BaseEntity.ERecordState StateModelDB  
        { 
	get {return EvdaniaObjekt.StateModelDB;}
     }
public string Objektart  
        { 
	get {return EvdaniaObjekt.Objektart;}
     }
public AcceptPendingChangeHandler PendingChange 
        {
        get {return EvdaniaObjekt.PendingChange;}
        set { 
	        if (EvdaniaObjekt.PendingChange != value) 
	        { 
                    NotifyPropertyChangeStarted("PendingChange");
        	
                    EvdaniaObjekt.PendingChange = value; 
                    OnPropertyChanged(nameof(PendingChange));
                     
                    NotifyPropertyChangeFinished("PendingChange");
                }
         }
    }
}
