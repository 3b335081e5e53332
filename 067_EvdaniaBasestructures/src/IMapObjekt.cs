/*
 * Base contract for image and geometry map objects: a read-only Id and Name.
 */
namespace Evdania.Basestructures
{
    public interface IMapObjekt
    {
    #region Public Properties
    int Id { get; }
    string Name { get; }
    #endregion
}
}
