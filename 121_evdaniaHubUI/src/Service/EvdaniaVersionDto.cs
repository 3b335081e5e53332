// Data of the hub backend (written from the hub, which reads these members; the generated client
// library of the backend is not in the tree).
namespace evdania.Hub.Service;

/// <summary>A version of a product: major, minor and revision.</summary>
public partial class EvdaniaVersionDto
{
    public int Major { get; set; }

    public int Minor { get; set; }

    public int Revision { get; set; }
}
