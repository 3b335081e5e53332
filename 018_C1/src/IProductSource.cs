/// <summary>
/// Exposes a single read-only Source property typed ba, and no other members.
/// </summary>
internal interface IProductSource
{
    ba Source { get; }
}
