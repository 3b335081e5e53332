/*
 * Holds an empty client class with no members or behavior.
 */
namespace Evdania.Gips.ThiessenPolygonBuilder
{
    public class ThiessenPolygonForPointClient
    {
    }
}
