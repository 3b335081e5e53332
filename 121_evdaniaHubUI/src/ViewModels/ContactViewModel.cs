/*
 * An observable view model that has no state or behaviour yet.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace evdania.Hub.UI.ViewModels;

class ContactViewModel : ObservableObject
{
    public ContactViewModel()
    {

    }
}
