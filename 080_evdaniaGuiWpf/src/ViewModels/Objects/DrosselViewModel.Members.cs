using Evdania.Basestructures;

namespace evdania.Gui.Wpf.ViewModels.Objects;

// Members of the throttle editor that the (missing) view-model generator wrote and the
// hand-written part uses: wrappers of the entity's properties, each change bracketed as one user
// action.
partial class DrosselViewModel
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

    public string SchachtOben
    {
        get => EvdaniaObjekt.SchachtOben;
        set
        {
            if (EvdaniaObjekt.SchachtOben != value)
            {
                NotifyPropertyChangeStarted(nameof(SchachtOben));
                EvdaniaObjekt.SchachtOben = value;
                OnPropertyChanged(nameof(SchachtOben));
                NotifyPropertyChangeFinished(nameof(SchachtOben));
            }
        }
    }

    public string SchachtUnten
    {
        get => EvdaniaObjekt.SchachtUnten;
        set
        {
            if (EvdaniaObjekt.SchachtUnten != value)
            {
                NotifyPropertyChangeStarted(nameof(SchachtUnten));
                EvdaniaObjekt.SchachtUnten = value;
                OnPropertyChanged(nameof(SchachtUnten));
                NotifyPropertyChangeFinished(nameof(SchachtUnten));
            }
        }
    }
}
