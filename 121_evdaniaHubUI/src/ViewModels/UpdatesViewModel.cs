using evdania.Hub.UI.Services;
using CommunityToolkit.Mvvm.ComponentModel;

namespace evdania.Hub.UI.ViewModels;
/// <summary>
/// Gives the updates view access to the shared HubDataService (its feature updates and patches),
/// as ApplicationViewModel does for the product tiles.
/// </summary>
internal class UpdatesViewModel : ObservableObject
{
    public HubDataService HubDataService { get; }
    public UpdatesViewModel(HubDataService hubDataService)
    {
        HubDataService = hubDataService;
    }
}
