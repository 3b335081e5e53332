/*
 * Abstract point geometry exposing read-only X and Y coordinates.
 */
namespace Thiessen.CoreGeometry {
    public abstract class EnginePoint : EngineGeometry, IEnginePoint {
        public abstract double X {
            get;
        }

        public abstract double Y {
            get;
        }
    }
}
