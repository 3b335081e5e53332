using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;

namespace evdania.Gui.Wpf.ViewModels.Objects;

// Members of the catchment area editor that the (missing) view-model generator wrote and the
// hand-written part uses.
internal partial class GipsEinzugsflaecheViewModel
{
	public MultiPolygon? Geometry => EvdaniaObjekt.Geometry;

	public double Groesse
	{
		get => EvdaniaObjekt.Groesse;
		set
		{
			if (EvdaniaObjekt.Groesse != value)
			{
				NotifyPropertyChangeStarted(nameof(Groesse));
				EvdaniaObjekt.Groesse = value;
				OnPropertyChanged(nameof(Groesse));
				NotifyPropertyChangeFinished(nameof(Groesse));
			}
		}
	}
}
