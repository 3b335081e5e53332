using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{
    /// <summary>
    /// Two boolean callbacks checked while copying geometry between databases: one per object, one
    /// per layer.
    /// </summary>
    public interface ICopyGeometryBetweenDatabasesHandler
    {
        bool HandleInvalidObjectId(IGipsObjectExt obj);

        bool CheckLayer(string layer);
    }
}
