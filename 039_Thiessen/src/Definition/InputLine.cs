using Thiessen.CoreGeometry;

namespace Thiessen.Definition
{
	/// <summary>
	/// A polyline input paired with its object id.
	/// </summary>
	public class InputLine
	{
		public IEnginePolyline Shape { get; set; }

		public int Oid { get; set; }

		public InputLine(int oid, IEnginePolyline shape)
		{
			Oid = oid;
			Shape = shape;
		}
	}
}
