/*
 * Draws one building predecessor/successor relation as an assignment line between building
 * centroids, taking the relation's Id as the line's own Id.
 */
using System.Collections.Generic;
using DotSpatial.Controls;
using DotSpatial.Data;
using NetTopologySuite.Geometries;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;

namespace Evdania.Gis.Editor.Zuordnungslinien
{
    public class VerbindungslinieBauwerk : Zuordnungslinie, IGeometrieObjekt
    {
        public override int Id => m_Id;
        /// <summary>
        /// Stays -1 until the constructor copies the relation's Id.
        /// </summary>
        private int m_Id = -1;

        public VerbindungslinieBauwerk(BauwerkVorgaengerNachfolgerDO conn) : base(conn.BauwerkVorgaengerNachfolgerRef, conn.BauwerkRef)
        {
            m_Id = conn.Id;
        }

        protected override List<Coordinate> GetCoordinatesForAssignmentLine(EvdaniaObjektDO evdaniaObjekt)
        {
            var polygon = evdaniaObjekt as BauwerkDO;
            
            // Anything other than a BauwerkDO with a Geometry2 centroid yields null rather than an
            // empty list.
            if (polygon?.Geometry2?.Centroid != null)
            {
                return new List<Coordinate> { polygon.Geometry2.Centroid.Coordinate };
            }
            return null;
        }
    }
}
