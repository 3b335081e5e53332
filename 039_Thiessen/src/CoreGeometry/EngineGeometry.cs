/*
 * Abstract root of the engine geometry classes: subclasses supply extent, emptiness, cloning and
 * projection, and this base adds only a typed clone helper.
 */
using Thiessen.Core.Classic.Diagrams;

namespace Thiessen.CoreGeometry {
    public abstract class EngineGeometry : IEngineGeometry {
        public abstract Extent ShapeExtent {
            get;
        }

        public abstract bool IsEmpty {
            get;
        }

        public abstract IEngineGeometry CreateClone();

        /// <summary>
        /// Casts the untyped clone, so asking for a type the clone does not implement throws
        /// InvalidCastException.
        /// </summary>
        public T CreateClone<T>() where T : IEngineGeometry {
            return (T)CreateClone();
        }

        public abstract void Project(IEngineSpatialReference spatialReference);
    }
}
