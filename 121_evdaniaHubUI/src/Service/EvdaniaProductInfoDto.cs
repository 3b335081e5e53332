// Data of the hub backend (written from the hub, which reads these members; the generated client
// library of the backend is not in the tree).
namespace evdania.Hub.Service;

/// <summary>A product of the catalog, signed by the backend over its download URL.</summary>
public partial class EvdaniaProductInfoDto
{
    public Guid ProductId { get; set; }

    public string Name { get; set; } = string.Empty;

    public string? Description { get; set; }

    public EvdaniaVersionDto CurrentReleasedVersion { get; set; } = new();

    public string? ExeName { get; set; }

    public string? DownloadUrl { get; set; }

    public string? DownloadHash { get; set; }

    public string? Signature { get; set; }

    public string? ProductUrl { get; set; }

    public string? VideoUrl { get; set; }

    public string? IconBase64 { get; set; }

    public bool? OfferRequestAvailable { get; set; }

    public bool? ShowInCatalog { get; set; }

    public bool? ShowInInstalledProducts { get; set; }
}
