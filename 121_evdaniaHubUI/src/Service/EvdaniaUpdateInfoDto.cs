// Data of the hub backend (written from the hub, which reads these members; the generated client
// library of the backend is not in the tree).
namespace evdania.Hub.Service;

/// <summary>The newest version of a product that an update brings.</summary>
public partial class EvdaniaUpdateInfoDto
{
    public string Name { get; set; } = string.Empty;

    public EvdaniaVersionDto NewestAvailableVersion { get; set; } = new();

    public string? DownloadUrl { get; set; }

    public string? DownloadHash { get; set; }

    public string? Signature { get; set; }

    public string? NewsUrl { get; set; }

    public string? IconBase64 { get; set; }

    /// <summary>The entries of the changes the update brings.</summary>
    public ICollection<string>? Changelog { get; set; }
}
