/*
 * Compares a new line with an existing one, using a settable tolerance and given line properties,
 * and returns their relationship.
 */
namespace Thiessen
{
	public interface IThiessenLineRelationshipChecker
	{
		double Tolerance { get; set; }


		ILineRelationship GetPolylineRelationship( IThiessenLine newThiessenLine, IThiessenLine existingThiessenLine, ILineProperties lineProperties );
	}
}
