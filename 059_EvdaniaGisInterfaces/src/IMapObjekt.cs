/*
 * Base contract for all map objects here: an integer Id and a Name.
 */
namespace Evdania.Gis.Interfaces
{
    public interface IMapObjekt
    {
        int Id { get; }
        string Name { get; }
    }
}
