using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace evdania.Gui.Wpf.ViewModels.Objects;

// Members of the storage manhole editor that the (missing) view-model generator wrote and the
// hand-written part uses: base class, constructor and wrappers of the entity's properties, each
// change bracketed as one user action.
partial class SpeicherschachtViewModel : SpeicherbauwerkViewModel<SpeicherschachtDO>
{
    public SpeicherschachtViewModel(EvdaniaSystem system, SpeicherschachtDO speicherschacht)
        : base(system, speicherschacht)
    {
    }

    public ESpeicherschacht Typ
    {
        get => EvdaniaObjekt.Typ;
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
