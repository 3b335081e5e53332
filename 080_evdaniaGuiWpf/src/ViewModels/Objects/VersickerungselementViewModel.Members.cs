using Evdania.Basestructures;

namespace evdania.Gui.Wpf.ViewModels.Objects;

// Members of the infiltration element editor that the (missing) view-model generator wrote and
// the hand-written part uses: wrappers of the entity's properties, each change bracketed as one
// user action.
partial class VersickerungselementViewModel
{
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
}
