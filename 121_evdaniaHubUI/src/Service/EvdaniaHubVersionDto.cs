// Data of the hub backend (written from the hub, which reads these members; the generated client
// library of the backend is not in the tree).
namespace evdania.Hub.Service;

/// <summary>The newest build of the hub itself and the runtime it needs.</summary>
public partial class EvdaniaHubVersionDto
{
    public int Build { get; set; }

    public string? DownloadUrl { get; set; }

    public string? DownloadHash { get; set; }

    public string? RuntimeDownloadUrl { get; set; }

    public string? RuntimeDownloadHash { get; set; }

    public string? RequiredRuntimeVersion { get; set; }

    public string? Signature { get; set; }

    public string? ExtendedSignature { get; set; }
}
