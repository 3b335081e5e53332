using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;
using Thiessen.Definition;
using Thiessen.Utilities;
using System.Collections.Generic;

namespace Thiessen.Construction.Components
{
    /// <summary>
    ///     Thiessen helper class to build Policy (polyline) of lines collection
    /// </summary>
    public class ThiessenPolylineAdapter : ThiessenLineCollectionAdapter
    {
        //specifies how to check line relationship
        protected IThiessenLineRelationshipChecker m_lineRelationshipChecker;

        //specifies how to define intersection points
        protected ThiessenLinesIntersectionLocator m_intersectionLocator;

        private readonly IDictionary<string, IThiessenLine> m_externalPolylines = new Dictionary<string, IThiessenLine>();

        private readonly SimpleThiessenLineSpatialIndex m_lineSpatialIndex = new SimpleThiessenLineSpatialIndex();

        protected readonly IList<IThiessenLine> m_lines = new List<IThiessenLine>();

        public ThiessenPolylineAdapter(double tolerance): base(tolerance)
        {
            //prepare helpers for line loading and processing
            m_lineRelationshipChecker = new ThiessenLineRelationshipChecker()
            {
                Tolerance = tolerance
            };

            m_intersectionLocator = new ThiessenLinesIntersectionLocator()
            {
                Tolerance = tolerance
            };
        }

        /// <summary>
        /// Adds a new polyline to the adapter line collection.
        /// </summary>
        /// <param name="newPolyline">Polyline to be added.</param>
        /// <param name="parentID">Parent outside ID.</param>
        /// <remarks>Public for test purpose.</remarks>      
        public bool AddPolyline(IEnginePolyline newPolyline, string parentID)
        {
            // Lines no longer than twice the tolerance are rejected, matching the length below
            // which no representation points would be added.
            if (newPolyline == null || newPolyline.Length <= 2 * Tolerance)
            {
                return false;
            }

            IThiessenLine newThiessenLine = new ThiessenLine(newPolyline, parentID);
            return AddPolyline(newThiessenLine, parentID, false);
        }

        /// <summary>
        ///     Loads line collection
        /// </summary>
        protected bool AddPolyline(IThiessenLine newThiessenLine, string parentID, bool internalCall)
        {
            // Internal calls skip the boundary test, so external lines re-added later are always
            // processed.
            var lineProperties = AnalyzeLine(newThiessenLine, internalCall);

            // Out-of-scope lines are kept by parent ID; Dictionary.Add throws if the same parent
            // ID is stored twice.
            if (!lineProperties.IsWithinCalculationScope)
            {
                //save to check lines that may be altered by other external lines influence
                m_externalPolylines.Add(parentID, newThiessenLine);
                //no further processing required, it's exteranl segments
                return true;
            }

            //iterate through grid indexes to check for bounding boxes to be crossed with the current segment extent
            ThiessenSpatialIndexExtent impactedIndexExtent = m_lineSpatialIndex.GetIndexCoverage(newThiessenLine.ThiessenExtent);

            ////check new segment against existing segments, compare them only if ther are in the same grid cell 
            var usedLinesRegistry = new Dictionary<string, string>();
            // Stops at the first cell reporting a duplicate or overlap, and the line is then not
            // registered at all.
            foreach (var currentIndexPair in impactedIndexExtent.AllIndexCells())
            {
                if (!ProcessNextSpatialIndexCell(newThiessenLine, lineProperties, currentIndexPair, usedLinesRegistry))
                {
                    return false;
                }
            }

            // Distances are recorded before the line is registered so that later external lines
            // are compared with in-scope lines only.
            CalculateBoundaryDistances(newThiessenLine);

            usedLinesRegistry.Clear();
            RegisterNewThiessenLine(parentID, newThiessenLine);

            return true;
        }

        /// <summary>
        ///     When 'false' is returned - instruction to remove processed line, because it is 
        /// the same as one already added.
        /// </summary>
        private bool ProcessNextSpatialIndexCell(IThiessenLine newThiessenLine, ILineProperties lineProperties,
                                                 ThiessenIndexPair currentIndexPair, IDictionary<string, string> usedLinesRegistry)
        {
            // Lines that span several cells show up in several cells; usedLinesRegistry makes sure
            // each parent is compared once per new line.
            var intersectingLines = m_lineSpatialIndex.GetCellIntersectingGeometries(currentIndexPair);
            if (intersectingLines.Count == 0)
            {
                return true;
            }

            foreach (var spatialIndexLine in intersectingLines)
            {
                if (usedLinesRegistry.ContainsKey(spatialIndexLine.ParentID))
                {
                    continue;
                }

                usedLinesRegistry.Add(spatialIndexLine.ParentID, spatialIndexLine.ParentID);

                var indexLineExtent = spatialIndexLine.ThiessenExtent;
                var newLineExtent = newThiessenLine.ThiessenExtent;

                //if shapes are disjoint, then skip further processing
                if (System.Math.Max(indexLineExtent.XMin, newLineExtent.XMin) > System.Math.Min(indexLineExtent.XMax, newLineExtent.XMax)
                    || System.Math.Max(indexLineExtent.YMin, newLineExtent.YMin) > System.Math.Min(indexLineExtent.YMax, newLineExtent.YMax))
                {
                    continue;
                }

                try
                {
                    // Returning false tells the caller to drop the new line entirely.
                    if (spatialIndexLine.IsShapeEqualsTo(newThiessenLine))
                    {
                        return false; //already present - to consider omitting adding this lne 
                    }

                    ILineRelationship lineRelationship = m_lineRelationshipChecker.GetPolylineRelationship(
                        newThiessenLine, spatialIndexLine, lineProperties);

                    if (lineRelationship.Overlap)
                    {
                        return false; // skit readding exact repetitions
                    }

                    // split line for non-touching crossing segments
                    if (lineRelationship.Cross)
                    {
                        // Both lines are split in place, so the existing indexed line changes too.
                        SplitLinesAtIntersectionPointIfRequired(newThiessenLine, spatialIndexLine);
                    }
                }
                catch (System.Exception)
                {
                }
            }
            return true;
        }

        /// <summary>
        ///     Analyzes line properties and whether the line is within the calculation scope
        /// </summary>
        private ILineProperties AnalyzeLine(IThiessenLine newThiessenLine, bool internalCall)
        {
            var lineProperties = newThiessenLine.AnalyzeSimpleProperties();

            //if the line crosses or touches the boundary or the boundary is empty - it should be processed,
            //otherwise it is an external line
            lineProperties.IsWithinCalculationScope = internalCall || newThiessenLine.IsIntersectingBoundary(Boundary);
            return lineProperties;
        }

        /// <summary>	
        ///     Считаем расстояния до границ
        /// </summary>
        private void CalculateBoundaryDistances(IThiessenLine newThiessenLine)
        {
            var simplifiedPolyline = newThiessenLine.ToSimplifiedPolyline();

            foreach (var problemRing in Boundary)
            {
                foreach (var polygonEdge in problemRing.Lines)
                {
                    if (polygonEdge is DistancedPolygonEdge)
                    {
                        // save information about boundary distances
                        ((DistancedPolygonEdge)polygonEdge).CalculateDistances(simplifiedPolyline);
                    }
                }
            }
        }

        private void RegisterNewThiessenLine(string parentID, IThiessenLine newThiessenLine)
        {
            m_lines.Add(newThiessenLine);
            m_lineSpatialIndex.AddGeometry(newThiessenLine);
            m_segmentRegistry.RegisterParentIdIfRequired(parentID);
        }

        private void AddExternalSegmentsInfluencingCalculation()
        {
            foreach (var item in m_externalPolylines)
            {
                var externalThiessenLine = item.Value;

                // An external line is pulled in only if it is closer than the previous nearest
                // line for some distanced boundary edge.
                if (ShouldAddLine(externalThiessenLine))
                {
                    //can be heavy operation
                    AddPolyline(externalThiessenLine, item.Key, true);
                }
            }
            // Cleared so a second MakeSegments call does not re-add the same lines or hit
            // duplicate keys.
            m_externalPolylines.Clear();
        }

        private bool ShouldAddLine(IThiessenLine externalThiessenLine)
        {
            var simplifiedPolyline = externalThiessenLine.ToSimplifiedPolyline();

            foreach (var problemRing in Boundary)
            {
                foreach (var polygonEdge in problemRing.Lines)
                {
                    if (polygonEdge is DistancedPolygonEdge && ((DistancedPolygonEdge)polygonEdge).IsCloserThanPrevious(simplifiedPolyline))
                    {
                        ((DistancedPolygonEdge)polygonEdge).CalculateDistances(simplifiedPolyline);
                        // Distances are updated before returning, so a later, farther external
                        // line does not replace this one.
                        return true;
                    }
                }
            }

            return false;
        }

        protected override IThiessenSegmentRegistry MakeSegments()
        {
            //batch add lines that enter the situation
            AddExternalSegmentsInfluencingCalculation();
            ProcessCollectedSegmentsForCalculation();
            return m_segmentRegistry;
        }

        private void ProcessCollectedSegmentsForCalculation()
        {
            //next we setup segment's line locals and get ready for actual construction
            foreach (var line in m_lines)
            {
                foreach (var segment in ConvertToSegments(line))
                {
                    RegisterSegment(segment);                    
                }
            }
        }

        private void RegisterSegment(IThiessenSegment thiessenSegment)
        {
            ((IThiessenSegmentEdit)thiessenSegment).SetLocalId(m_segmentRegistry.RegisteredSegmentsCount) ;
            // Simple points must exist before any densification, because
            // AddRepresentationPointWithToleranceControl ignores segments with no points.
            thiessenSegment.MakeSimpleRepresentingPoints();
            m_segmentRegistry.RegisterSegment(thiessenSegment);
        }

        /// <summary>
        ///     Splits both lines at their crossing points
        /// </summary>
        private void SplitLinesAtIntersectionPointIfRequired(IThiessenLine newThiessenLine, IThiessenLine existingThiessenLine)
        {
            foreach (var intersectionPoint in m_intersectionLocator.FindCrossingPoint(newThiessenLine, existingThiessenLine))
            {
                existingThiessenLine.SplitAtPointIfRequired(intersectionPoint, Tolerance);
                newThiessenLine.SplitAtPointIfRequired(intersectionPoint, Tolerance);
            }
        }

        /// <summary>
        ///     Converts to segments
        /// </summary>
        private IEnumerable<IThiessenSegment> ConvertToSegments(IThiessenLine existingThiessenLine)
        {
            var result = new List<IThiessenSegment>();

            foreach (var seg in existingThiessenLine.Polyline.ToSegments())
            {
                if (!seg.IsEmpty && seg.IsLineSegment)
                {
                    // Local ID -1 is a placeholder that RegisterSegment replaces; the clone keeps
                    // later changes to the line from affecting the segment.
                    result.Add(new ThiessenSegment(seg.CreateClone<IEngineSegment>(), existingThiessenLine.ParentID, -1, Tolerance));
                }
            }
            return result;
        }
    }
}
