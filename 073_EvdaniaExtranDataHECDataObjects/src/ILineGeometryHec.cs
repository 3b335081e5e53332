/*
 * Contract for Hec objects placed in the plan as a line, given as an ordered coordinate list.
 */
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using System.Xml.Schema;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.HECDataObjects
{
    public interface ILineGeometryHec 
    {
        /// <summary>
        /// Eine Linie im Plan
        /// </summary>
        List<Koordinate> Geometry { get; set; }
    }
}
