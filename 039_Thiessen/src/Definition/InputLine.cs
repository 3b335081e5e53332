using Thiessen.CoreGeometry;

namespace Thiessen.Definition
{
	/// <summary>
	/// A polyline input paired with its object id; the same input line the task definition
	/// constructor reads.
	/// </summary>
	public class InputLine : ExternalThiessenTaskDefinitionConstructor.InputLine
	{
		public InputLine(int oid, IEnginePolyline shape) : base(oid, shape)
		{
		}
	}
}
