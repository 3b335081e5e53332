// Data of the hub backend (written from the hub, which reads these members; the generated client
// library of the backend is not in the tree).
namespace evdania.Hub.Service;

/// <summary>The updates found for an installed product: a function update and a service update.</summary>
public partial class EvdaniaUpdateRequestResponseDto
{
    public EvdaniaUpdateInfoDto? FunctionUpdate { get; set; }

    public EvdaniaUpdateInfoDto? ServiceUpdate { get; set; }

    /// <summary>The backend's note, "No updates" when there are none.</summary>
    public string? Message { get; set; }
}
