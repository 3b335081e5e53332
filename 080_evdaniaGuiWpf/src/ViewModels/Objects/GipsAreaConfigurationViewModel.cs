using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Windows;
using CommunityToolkit.Mvvm.ComponentModel;
using Gips.Interface;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;

namespace evdania.Gui.Wpf.ViewModels.Objects;

[GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
internal class GipsAreaConfigurationViewModel : GipsObjectConfigurationViewModelBase<GipsAreaConfigurationDO>
{
	private GipsLabelConfigurationViewModel _infoBoxLabel;

	public GipsAreaConfigurationViewModel(EvdaniaSystem system, GipsAreaConfigurationDO obj) : base(system, obj)
	{
		EditorManager = StaticEditorManagerHolder.EditorManager;
		InitLabels();
	}

	public override string HelpId => EvdaniaHelpTopicId_Gesamt.GipsLinienKonfiguration;


	 public GipsLabelConfigurationViewModel InfoBoxLabel
	{
		get {return _infoBoxLabel;}
		set
		{			
			_infoBoxLabel = value;
			OnPropertyChanged(nameof(InfoBoxLabel));
		}
	}

	private void InitLabels()
	{
		if (EvdaniaObjekt == null)
			return;

      var labelList = EvdaniaObjekt.EvdaniaSystem.GetList<GipsLabelConfigurationDO>(ent => ent.ObjektkonfigurationId == EvdaniaObjekt.Id);

		var lightLabel = labelList.FirstOrDefault(ent => ent.Nr == 0);
		if (lightLabel != null)
			InfoBoxLabel = new GipsLabelConfigurationViewModel(EvdaniaObjekt.EvdaniaSystem, lightLabel, EditorManager);
	}

	public void AddObject()
	{
		MessageBox.Show("Bitte nutzen Sie den Dialog \"Assistent Konfigurationen\" zum Hinzufügen einer neuen Konfiguration.");
	}

  public short Type 
        {
        get {return EvdaniaObjekt.Type;}
        set { 
	        if (EvdaniaObjekt.Type != value) 
	        { 
                    NotifyPropertyChangeStarted("Type");
        	
                    EvdaniaObjekt.Type = value; 
                    OnPropertyChanged(nameof(Type));
                     
                    NotifyPropertyChangeFinished("Type");
                }
         }
    }
public bool Hatching 
        {
        get {return EvdaniaObjekt.Hatching;}
        set { 
	        if (EvdaniaObjekt.Hatching != value) 
	        { 
                    NotifyPropertyChangeStarted("Hatching");
        	
                    EvdaniaObjekt.Hatching = value; 
                    OnPropertyChanged(nameof(Hatching));
                     
                    NotifyPropertyChangeFinished("Hatching");
                }
         }
    }
public EAreaConfigObjekttyp AreaObjekttyp 
        {
        get {return EvdaniaObjekt.AreaObjekttyp;}
        set { 
	        if (EvdaniaObjekt.AreaObjekttyp != value) 
	        { 
                    NotifyPropertyChangeStarted("AreaObjekttyp");
        	
                    EvdaniaObjekt.AreaObjekttyp = value; 
                    OnPropertyChanged(nameof(AreaObjekttyp));
                     
                    NotifyPropertyChangeFinished("AreaObjekttyp");
                }
         }
    }
public int MusterWinkel 
        {
        get {return EvdaniaObjekt.MusterWinkel;}
        set { 
	        if (EvdaniaObjekt.MusterWinkel != value) 
	        { 
                    NotifyPropertyChangeStarted("MusterWinkel");
        	
                    EvdaniaObjekt.MusterWinkel = value; 
                    OnPropertyChanged(nameof(MusterWinkel));
                     
                    NotifyPropertyChangeFinished("MusterWinkel");
                }
         }
    }
public short Musterfuellfarbe 
        {
        get {return EvdaniaObjekt.Musterfuellfarbe;}
        set { 
	        if (EvdaniaObjekt.Musterfuellfarbe != value) 
	        { 
                    NotifyPropertyChangeStarted("Musterfuellfarbe");
        	
                    EvdaniaObjekt.Musterfuellfarbe = value; 
                    OnPropertyChanged(nameof(Musterfuellfarbe));
                     
                    NotifyPropertyChangeFinished("Musterfuellfarbe");
                }
         }
    }
public bool MusterDoppelt 
        {
        get {return EvdaniaObjekt.MusterDoppelt;}
        set { 
	        if (EvdaniaObjekt.MusterDoppelt != value) 
	        { 
                    NotifyPropertyChangeStarted("MusterDoppelt");
        	
                    EvdaniaObjekt.MusterDoppelt = value; 
                    OnPropertyChanged(nameof(MusterDoppelt));
                     
                    NotifyPropertyChangeFinished("MusterDoppelt");
                }
         }
    }
public string Mustername 
        {
        get {return EvdaniaObjekt.Mustername;}
        set { 
	        if (EvdaniaObjekt.Mustername != value) 
	        { 
                    NotifyPropertyChangeStarted("Mustername");
        	
                    EvdaniaObjekt.Mustername = value; 
                    OnPropertyChanged(nameof(Mustername));
                     
                    NotifyPropertyChangeFinished("Mustername");
                }
         }
    }
public double MusterMasssstab 
        {
        get {return EvdaniaObjekt.MusterMasssstab;}
        set { 
	        if (EvdaniaObjekt.MusterMasssstab != value) 
	        { 
                    NotifyPropertyChangeStarted("MusterMasssstab");
        	
                    EvdaniaObjekt.MusterMasssstab = value; 
                    OnPropertyChanged(nameof(MusterMasssstab));
                     
                    NotifyPropertyChangeFinished("MusterMasssstab");
                }
         }
    }
public double MusterAbstand 
        {
        get {return EvdaniaObjekt.MusterAbstand;}
        set { 
	        if (EvdaniaObjekt.MusterAbstand != value) 
	        { 
                    NotifyPropertyChangeStarted("MusterAbstand");
        	
                    EvdaniaObjekt.MusterAbstand = value; 
                    OnPropertyChanged(nameof(MusterAbstand));
                     
                    NotifyPropertyChangeFinished("MusterAbstand");
                }
         }
    }
public EGipsHatchPatternType Mustertyp 
        {
        get {return EvdaniaObjekt.Mustertyp;}
        set { 
	        if (EvdaniaObjekt.Mustertyp != value) 
	        { 
                    NotifyPropertyChangeStarted("Mustertyp");
        	
                    EvdaniaObjekt.Mustertyp = value; 
                    OnPropertyChanged(nameof(Mustertyp));
                     
                    NotifyPropertyChangeFinished("Mustertyp");
                }
         }
    }
public Gips7Classes Objekttyp 
        {
        get {return EvdaniaObjekt.Objekttyp;}
        set { 
	        if (EvdaniaObjekt.Objekttyp != value) 
	        { 
                    NotifyPropertyChangeStarted("Objekttyp");
        	
                    EvdaniaObjekt.Objekttyp = value; 
                    OnPropertyChanged(nameof(Objekttyp));
                     
                    NotifyPropertyChangeFinished("Objekttyp");
                }
         }
    }
public string Layer 
        {
        get {return EvdaniaObjekt.Layer;}
        set { 
	        if (EvdaniaObjekt.Layer != value) 
	        { 
                    NotifyPropertyChangeStarted("Layer");
        	
                    EvdaniaObjekt.Layer = value; 
                    OnPropertyChanged(nameof(Layer));
                     
                    NotifyPropertyChangeFinished("Layer");
                }
         }
    }
public GipsLayerDO LayerRef 
        {
        get {return EvdaniaObjekt.LayerRef;}
        set { 
	        if (EvdaniaObjekt.LayerRef != value) 
	        { 
                    NotifyPropertyChangeStarted("LayerRef");
        	
                    EvdaniaObjekt.LayerRef = value; 
                    OnPropertyChanged(nameof(LayerRef));
                     
                    NotifyPropertyChangeFinished("LayerRef");
                }
         }
    }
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
public bool HasChanged 
        {
        get {return EvdaniaObjekt.HasChanged;}
        set { 
	        if (EvdaniaObjekt.HasChanged != value) 
	        { 
                    NotifyPropertyChangeStarted("HasChanged");
        	
                    EvdaniaObjekt.HasChanged = value; 
                    OnPropertyChanged(nameof(HasChanged));
                     
                    NotifyPropertyChangeFinished("HasChanged");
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
