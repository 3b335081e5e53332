/*
 * Base geometry contract: extent, emptiness, untyped and typed cloning, and projection to a
 * spatial reference.
 */
using Thiessen.Core.Classic.Diagrams;

namespace Thiessen.CoreGeometry
{
	public interface IEngineGeometry
	{
		Extent ShapeExtent { get; }

		bool IsEmpty { get; }

		IEngineGeometry CreateClone();

		T CreateClone<T>() where T : IEngineGeometry;

		void Project(IEngineSpatialReference spatialReference);
	}
}
