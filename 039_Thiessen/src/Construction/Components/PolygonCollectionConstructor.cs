/*
 * Turns merged Thiessen point rings into engine polygons clipped to a boundary. Each ring of
 * FortuneVector points becomes points in CalculationSpatialReference. It is closed, built into a
 * polygon and simplified. It is kept only if it intersects the boundary, and the clipped,
 * non-empty result is projected to OutputSpatialReference. Both spatial reference properties must
 * be set before CreatePolygonByPoints is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Thiessen.CoreGeometry;
using Thiessen.Construction.Components;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.Core.Classic.Fortune;
using Thiessen.Utilities;

namespace Thiessen.Construction.Components {
    public class PolygonCollectionConstructor {

        public IEngineSpatialReference CalculationSpatialReference {
            get;
            set;
        }

        public IEngineSpatialReference OutputSpatialReference {
            get;
            set;
        }

        public IList<IEnginePolygon> CreatePolygonByPoints(
            IList<IList<FortuneVector>> mergedPolygons, IEnginePolygon boundaryPolygonCopy, string parentID) {

            IList<IEnginePolygon> result = new List<IEnginePolygon>();

          
            if (mergedPolygons.Count == 0) {
              
                return result;
            }

       
            foreach (var mergedPolygonPoints in mergedPolygons) {

                List<IEnginePoint> outerRingPoints = new List<IEnginePoint>();
                for (int i = 0; i < mergedPolygonPoints.Count; i++) {
                    FortuneVector currentSimplePoint = mergedPolygonPoints[i];


                    IEnginePoint p = EngineGeometryFactory.Default.CreatePoint(
                        currentSimplePoint.X, currentSimplePoint.Y, CalculationSpatialReference);
                  
                    outerRingPoints.Add(p);

                }


                // Closes the ring when the first and last points differ: a square given as four
                // corners gets its first corner appended, giving five points, while a ring that is
                // already closed is left as is.
                if (outerRingPoints.Count > 0 && !ThiessenConstructionUtilties.ArePointsEqual(outerRingPoints[0], outerRingPoints.Last())) {
                    outerRingPoints.Add(outerRingPoints[0]);
                }

                IEnginePolygon polygon = EngineGeometryFactory.Default.CreatePolygon(outerRingPoints);

                if (polygon.IsEmpty) {
                   
                    continue;
                }

                bool is_Ok = true;
                try {
                    is_Ok = boundaryPolygonCopy.IsAnyhowIntersecting(polygon) == false;
                }
                catch(Exception) {
                
                }



                // Simplify runs before the intersection test and clipping, so both work on the
                // simplified geometry.
                polygon.Simplify();

           

                // Polygons that do not touch the boundary at all are dropped rather than returned
                // unclipped.
                if (boundaryPolygonCopy.IsAnyhowIntersecting(polygon) ) {
             

                    polygon.ClipBy(boundaryPolygonCopy);


                    // Clipping can leave nothing, so only non-empty results are projected into the
                    // output reference and kept.
                    if (!polygon.IsEmpty) {
                 
                        polygon.Project(OutputSpatialReference);

                        result.Add(polygon);
                    }
                }
            }

      
            return result;
        }

    }
}
