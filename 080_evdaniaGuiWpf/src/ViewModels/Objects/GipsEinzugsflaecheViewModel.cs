/*
 * Backs the editing view for one catchment-area object, relaying its property changes to the
 * dependent flags the view binds to. It also starts reference assignments to a pipe or rainwater
 * treatment, and fills the area either from a picked polyline or from the stored geometry,
 * depending on the system mode. It can create catchment layers in pairs, and lists only the
 * primary layers.
 */
using NetTopologySuite.Geometries;
using Syncfusion.Windows.Controls.Input;
using Syncfusion.Windows.PropertyGrid;
using System;
using System.Windows.Controls;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;
using Gips.Interface;
using System.Windows;
using evdania.Gui.Wpf.ViewModels;
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.Input;

namespace evdania.Gui.Wpf.ViewModels.Objects;

[GenerateEvdaniaObjectViewModel(typeof(GipsEinzugsflaecheDO))]
internal partial class GipsEinzugsflaecheViewModel : ObjectsViewModelBase<GipsEinzugsflaecheDO>
{
	public GipsEinzugsflaecheViewModel(EvdaniaSystem system, GipsEinzugsflaecheDO evdaniaObjekt)
		: base(system, evdaniaObjekt)
	{
	}

	protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
		base.OnEntityPropertyChanged(sender, e);
		// Entity changes do not raise the derived properties by themselves, so they are raised
		// here to refresh bound controls.
		if (e.PropertyName == "Regenwasserbehandlung")
		{
			OnPropertyChanged("HasNoRwb");
			OnPropertyChanged("HasRwb");
		}
		if (e.PropertyName == "Geometry")
		{
			OnPropertyChanged("StiftFlaecheEnabled");
		}
	}

	public override string HelpId => EvdaniaHelpTopicId_HystemExtran.GipsEinzugsflaechenDefinieren;

	protected override void StartAssignment(string propertyName)
	{
		// The chosen entity is written into the matching reference; other property names start
		// nothing.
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
	}

	[RelayCommand]
	private void StiftFlaeche()
	{
		// The two checks are independent, so if both modes report true, picking and area
		// calculation both run.
		if (IsGips)
		{
			PickPolygon();
		}
		if (IsFogPro)
		{
			SetArea();
		}
	}

	public Visibility StiftFlaecheVisibility
	{
		get
		{
			if (!IsFogPro && !IsGips)
			{
				return Visibility.Collapsed;
			}
			return Visibility.Visible;
		}
	}

	public bool StiftFlaecheEnabled
	{
		get
		{
			// In Gips mode the button is always enabled, but in FogPro mode only when there is a
			// geometry to measure.
			if (!IsGips)
			{
				if (IsFogPro)
				{
					return Geometry != null;
				}
				return false;
			}
			return true;
		}
	}

	public string TooltipFlachePickButton
	{
		get
		{
			if (IsFogPro)
			{
				return Properties.Resources.GeomFlaecheUebernehmen;
			}
			if (!IsGips)
			{
				return "";
			}
			return Properties.Resources.PolylinieUebernehmen;
		}
	}

	private void PickPolygon()
	{
		EditorManager?.TakePolyline(_evdaniaObjekt, ParentViewModel);
	}

	private void SetArea()
	{
		if (Geometry != null)
		{
			// Divides the geometry area by 10000, so an area of 25000 gives Groesse 2.5.
			Groesse = Geometry.Area / 10000.0;
		}
	}

	[RelayCommand]
	private void CreateLayer(object parameter)
	{
		if (EvdaniaObjekt?.EvdaniaSystem == null)
		{
			return;
		}
		GipsLayerDO gipsLayerDO = new GipsLayerDO
		{
			Objekttyp = Gips7Classes.gipsObjekttypEinzugsgebiet
		};
		// The layer is added before the dialog so the dialog edits a live object.
		EvdaniaObjekt.EvdaniaSystem.AddNew(gipsLayerDO);
		if (gipsLayerDO.ShowModalDialog() && !string.IsNullOrEmpty(gipsLayerDO.Name))
		{
			// A confirmed layer gets a companion with the same colour and the name plus "_CONN",
			// which LayerNames hides.
			GipsLayerDO item = new GipsLayerDO
			{
				Objekttyp = Gips7Classes.gipsObjekttypEinzugsgebiet,
				Name = gipsLayerDO.Name + "_CONN",
				ColorIndex = gipsLayerDO.ColorIndex
			};
			EvdaniaObjekt.EvdaniaSystem.AddNew(item);
			OnPropertyChanged("LayerNames");
			EvdaniaObjekt.Layer = gipsLayerDO.Name;
		}
		else
		{
			// Cancelling, or confirming without a name, removes the tentative layer again.
			EvdaniaObjekt.EvdaniaSystem.Delete(gipsLayerDO);
		}
	}

	/// <summary>
	/// A missing system counts as neither Gips nor FogPro, so IsHystemExtran is then true.
	/// </summary>
	public bool IsGips => _system?.IsGips ?? false;

	public bool IsNotGips => !IsGips;

	public bool IsFogPro => _system?.IsFogPro ?? false;

	public bool IsNotFogPro => !IsFogPro;

	public bool IsHystemExtran => IsNotGips && IsNotFogPro;

	public bool HasNoRwb => string.IsNullOrEmpty(EvdaniaObjekt?.Regenwasserbehandlung);

	public bool HasRwb => !HasNoRwb;

	/// <summary>
	/// The filter drops any name ending in "CONN", even without the underscore.
	/// </summary>
	public List<string> LayerNames => (from ent in EvdaniaObjekt.EvdaniaSystem.GetList<GipsLayerDO>((GipsLayerDO layer) => layer.Objekttyp == Gips7Classes.gipsObjekttypEinzugsgebiet && !layer.Name.EndsWith("CONN"))
		select ent.Name).ToList();
}
