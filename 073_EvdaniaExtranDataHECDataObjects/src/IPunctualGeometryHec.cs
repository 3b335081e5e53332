using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// Nullable, so an object can exist without a plan position.
    /// </summary>
    public interface IPunctualGeometryHec
    {
        /// <summary>
        /// X-Koordinate im Plan
        /// </summary>
        double? XKoordinate { get; set; }
        /// <summary>
        /// Y-Koordinate im Plan
        /// </summary>
        double? YKoordinate { get; set; }
    }
}
