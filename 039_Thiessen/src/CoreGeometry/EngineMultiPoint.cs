/*
 * Abstract multipoint geometry whose subclasses implement point addition.
 */
namespace Thiessen.CoreGeometry {
    public abstract class EngineMultipoint : EngineGeometry, IEngineMultipoint {
        public abstract void AddPoint(IEnginePoint point);
    }
}
