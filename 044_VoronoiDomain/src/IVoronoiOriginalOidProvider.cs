namespace Voronoi.Domain;

/// <summary>
/// Lets results carry the identifier of the input they came from.
/// </summary>
public interface IVoronoiOriginalOidProvider
{
    /// <summary>
    /// Identifier of the original input data this item came from.
    /// </summary>
    int OriginalOid { get; set; }
}
