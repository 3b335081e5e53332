/*
 * Adds a parent ID setter; ISimpleTopologyPolygon exposes ParentId only for reading.
 */
namespace Thiessen.Topology
{
    public interface ISimpleTopologyPolygonEdit
    {
        void SetParentId(int parentId);
    }
}
