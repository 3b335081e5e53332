// Data of the hub backend (written from the hub, which reads these members; the generated client
// library of the backend is not in the tree).
namespace evdania.Hub.Service;

/// <summary>A signed text answer of the backend (a URL).</summary>
public partial class StringResponseDto
{
    public string? Message { get; set; }

    public string? Signature { get; set; }
}
