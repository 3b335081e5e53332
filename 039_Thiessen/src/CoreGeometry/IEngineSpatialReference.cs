namespace Thiessen.CoreGeometry {
    /// <summary>
    /// Spatial reference of engine geometries; the engine only passes it on.
    /// </summary>
    public interface IEngineSpatialReference {
    }
}
