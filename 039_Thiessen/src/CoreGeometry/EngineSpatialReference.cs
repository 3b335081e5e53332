/*
 * Abstract marker base for spatial references; it declares no members of its own.
 */
namespace Thiessen.CoreGeometry {
    public abstract class EngineSpatialReference : IEngineSpatialReference {

    }
}
