/*
 * Serializable Exception subclass with the usual message and inner-exception constructors; it adds
 * no members.
 */
namespace Voronoi.Domain;

[Serializable]
public class VoronoiInputDataException : Exception
{
    public VoronoiInputDataException() { }
    public VoronoiInputDataException(string message) : base(message) { }
    public VoronoiInputDataException(string message, Exception inner) : base(message, inner) { }
}
