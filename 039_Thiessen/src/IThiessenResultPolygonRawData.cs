/*
 * Base raw data for a result polygon, holding only its settable polygon ID.
 */
namespace Thiessen
{
	public interface IThiessenResultPolygonRawData
	{
		int PolygonId { get; set; }
	}
}
