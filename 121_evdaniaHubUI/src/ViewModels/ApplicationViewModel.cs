/*
 * Holds a HubDataService received through the constructor and exposes it read-only for binding.
 */
using evdania.Hub.UI.Services;
using CommunityToolkit.Mvvm.ComponentModel;

namespace evdania.Hub.UI.ViewModels;
internal class ApplicationViewModel : ObservableObject
{
    public HubDataService HubDataService { get; }
    public ApplicationViewModel(HubDataService hubDataService)
    {
        HubDataService = hubDataService;
    }
}
