// Data of the hub backend (written from the hub, which reads these members; the generated client
// library of the backend is not in the tree).
namespace evdania.Hub.Service;

/// <summary>A new public key of the backend, signed with the previous one.</summary>
public partial class SignatureUpdateDto
{
    public string? NewPublicKey { get; set; }

    public string? Signature { get; set; }
}
