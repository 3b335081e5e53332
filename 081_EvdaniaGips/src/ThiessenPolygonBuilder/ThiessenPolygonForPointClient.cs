/*
 * Declares an empty class with no members or behaviour.
 */
namespace Evdania.Gips.ThiessenPolygonBuilder
{
    public class ThiessenPolygonForPointClient {
    }
}
