/*
 * Carries what Build returns: the Thiessen result polygon collection and the set of oids the
 * builder excluded. Both properties stay null until assigned, and AddInputLineAssignment has an
 * empty body, so calling it changes nothing.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Thiessen;
using Thiessen.CoreGeometry;
using NetTopologySuite.Geometries;
using GeoAPI.Geometries;
using Thiessen.Core.Classic.Diagrams;

using Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry;
using Evdania.Gips.ThiessenPolygonBuilder.Auxiliary;

namespace Evdania.Gips.ThiessenPolygonBuilder.Thiessen
{
    public class HeThiessenPolygonsAssignmentResult
    {
        #region Konstructors 

        public HeThiessenPolygonsAssignmentResult()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Die Liste mit assoziierten Polygonen
        /// </summary>
        public IThiessenResultPolygonsCollection Polygons { get; set; }

        /// <summary>
        /// Oids the builder left out, as reported by ThiessenPolygonBuilderForLines.
        /// </summary>
        public HashSet<int> ExcludedOids { get; set; }

        #endregion

        #region Public Methods

        public void AddInputLineAssignment(HeThiessenInputLine inputLine)
        {
        }

        #endregion

    }
}
