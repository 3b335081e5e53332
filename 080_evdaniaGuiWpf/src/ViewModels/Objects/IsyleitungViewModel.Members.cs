using Evdania.Extran.Data.DataObjects;

namespace evdania.Gui.Wpf.ViewModels.Objects;

// Members of the ISYBAU line editor that the (missing) view-model generator wrote from its
// GenerateViewModel lists and the hand-written part uses: wrappers of the entity's properties,
// each change bracketed as one user action.
partial class IsyLeitungViewModel
{
    public IsyStammKnotenTypeDO KnotenZulaufRef
    {
        get => EvdaniaObjekt.KnotenZulaufRef;
        set
        {
            if (!ReferenceEquals(EvdaniaObjekt.KnotenZulaufRef, value))
            {
                NotifyPropertyChangeStarted(nameof(KnotenZulaufRef));
                EvdaniaObjekt.KnotenZulaufRef = value;
                OnPropertyChanged(nameof(KnotenZulaufRef));
                NotifyPropertyChangeFinished(nameof(KnotenZulaufRef));
            }
        }
    }

    public IsyStammKnotenTypeDO KnotenAblaufRef
    {
        get => EvdaniaObjekt.KnotenAblaufRef;
        set
        {
            if (!ReferenceEquals(EvdaniaObjekt.KnotenAblaufRef, value))
            {
                NotifyPropertyChangeStarted(nameof(KnotenAblaufRef));
                EvdaniaObjekt.KnotenAblaufRef = value;
                OnPropertyChanged(nameof(KnotenAblaufRef));
                NotifyPropertyChangeFinished(nameof(KnotenAblaufRef));
            }
        }
    }

    public EvdaniaObjektDO AnschlObjektRef
    {
        get => EvdaniaObjekt.AnschlObjektRef;
        set
        {
            if (!ReferenceEquals(EvdaniaObjekt.AnschlObjektRef, value))
            {
                NotifyPropertyChangeStarted(nameof(AnschlObjektRef));
                EvdaniaObjekt.AnschlObjektRef = value;
                OnPropertyChanged(nameof(AnschlObjektRef));
                NotifyPropertyChangeFinished(nameof(AnschlObjektRef));
            }
        }
    }
}
