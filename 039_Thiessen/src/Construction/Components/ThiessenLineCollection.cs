using System.Collections.Generic;
using System.Threading;
using Thiessen.Core.Classic.Fortune;
using Thiessen.CoreGeometry;
using Thiessen.Topology;
using Thiessen.Utilities;

namespace Thiessen.Construction.Components {
    ///<summary>
    ///It is the class representing base line segments that make up the Thiessen polygons.
    ///</summary>
    ///<remarks>Internal use.</remarks>     
    public class ThiessenLineCollection: IThiessenLineCollection, IThiessenLineCollectionEdit
    {
        /// <summary>
        /// Starts empty so TotalLength, Segments and AddComplexRepresentationPoints work before any
        /// adapter fills the collection; FillCollection replaces the whole instance rather than
        /// adding to it.
        /// </summary>
        private IThiessenSegmentCollection m_thiessenSegments = new ThiessenSegmentCollection();

        /// <summary>
        /// Tolerance is copied into every sub-collection and adapter created from this instance, so
        /// all derived collections snap and densify with the same value.
        /// </summary>
        public ThiessenLineCollection(double tolerance) 
        {
            Tolerance = tolerance;
            // A fresh collection has no boundary until SetBoundary is called; the sub-collection
            // methods always set one, which may be null when no filter is wanted.
            Boundary = new ThiessenBoundary(); // empty boundary            
        }
        
        /// <summary>
        /// Tolerance parameter used in the Thiessen polygon calculation.
        /// </summary>
        public double Tolerance { get; private set; }

        /// <summary>
        /// Thiessen boundary to be used for calculation.
        /// </summary>
        private IThiessenBoundary Boundary { get; set; }

        /// <summary>
        /// Sets the Thiessen polygon boudary used as a context for the calculation.
        /// </summary>
        /// <param name="boundary">Boundary to be set.</param>
        /// <remarks>Public for testing purpose.</remarks>
        public void SetBoundary(IThiessenBoundary boundary) 
        {
            Boundary = boundary;
        }

        /// <summary>
        /// Returns the total length of the collection of lines.
        /// </summary>
        /// <remarks>Public for testing purpose.</remarks>
        public double TotalLength 
        {
            get { return m_thiessenSegments.TotalLength; }
        }

        /// <summary>
        /// Explicit implementation keeps segment replacement reachable only through the edit
        /// interface, which adapters use in FillCollection; the previous collection is dropped, not
        /// merged.
        /// </summary>
        void IThiessenLineCollectionEdit.SetSegments(IThiessenSegmentCollection segments)
        {
            m_thiessenSegments = segments;
        }


        ///<summary>
        /// Adds complex representation new points to the Thiessen line segments in the collection.
        /// It's used to produce more tweaked result by adding more points for calculating the distance. 
        /// Without tweaking, you could see a square shaped Thiessen polygons.  
        ///</summary>
        ///<remarks>
        /// As more points of complex representation points are added, the longer it takes to calculate.
        ///</remarks>
        public void AddComplexRepresentationPoints()
        {
            // Without this early return the countdown would start at zero and WaitOne would depend
            // on how the reset event treats a zero count.
            if (m_thiessenSegments.SegmentsCount == 0)
            {
                return;
            }

            // One count per segment; every queued item must decrement exactly once or the wait
            // below never returns.
            var resetEvent = new CountdownResetEvent(m_thiessenSegments.SegmentsCount);
            System.Exception error = null;

            //add new points covering the whole segment                                    
            foreach (var segment in m_thiessenSegments)
            {
                // The segment is passed as state rather than captured, so each work item gets its
                // own segment regardless of how the loop variable is captured.
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        AddComplexRepresentationPoints((IThiessenSegment)state);
                    }
                    catch (System.Exception ex)
                    {
                        error = ex;
                    }
                    finally
                    {
                        // Decrement runs also when the densification call throws, so the wait
                        // below is released and the exception reaches the caller.
                        resetEvent.Decrement();
                    }
                }, segment);
            }

            // Blocks the caller until every segment is densified, so callers see all added points
            // once this method returns.
            resetEvent.ResetEvent.WaitOne();

            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// Adds complex representation new points to the Thiessen line segments in the collection.
        /// </summary>
        private void AddComplexRepresentationPoints(IThiessenSegment thiessenSegment)
        {
            //have the distance between the adding points at least equal to the tolerance to avoid repetition
            double arbitratyDistanceMultipler = (2 * Tolerance);

            // Segments no longer than the tolerance get no extra points. Example: tolerance 0.5
            // gives a step of 1, so a segment of length 0.5 (doubled to 1) is skipped.
            if ((thiessenSegment.GetLength() * 2) <= arbitratyDistanceMultipler)
            {
                return; //no point to add
            }                        

            // Uses the FortuneVector endpoints rather than GetLength so the interpolation below is
            // consistent with the From and To coordinates it reads.
            double segmentLength = FortuneVector.Distance(thiessenSegment.From, thiessenSegment.To);
            
            //lets from both ends
            double startDistance = (arbitratyDistanceMultipler / 2);

            double xStart = thiessenSegment.From.X;
            double xEnd = thiessenSegment.To.X;
            double yStart = thiessenSegment.From.Y;
            double yEnd = thiessenSegment.To.Y;

            //adding new points covering the whole segment                
            while (startDistance <= segmentLength / 2)
            {
                //calculate where point may be present relative to start and end
                //calculate points on the line
                double endDistance = segmentLength - startDistance;
                
                // Points are placed symmetrically from both ends inward. Example: length 10,
                // tolerance 1 gives start distances 1, 2, 3, 4, 5, producing points at 1 and 9, 2
                // and 8, and so on, meeting at 5.
                double xSimpleStart = xStart + (xEnd - xStart) * startDistance / segmentLength;
                double ySimpleStart = yStart + (yEnd - yStart) * startDistance / segmentLength;

                double xSimpleEnd = xStart + (xEnd - xStart) * endDistance / segmentLength;
                double ySimpleEnd = yStart + (yEnd - yStart) * endDistance / segmentLength;

                //add points returned
                thiessenSegment.AddRepresentationPointWithToleranceControl(xSimpleStart, ySimpleStart);

                // At the midpoint the start and end positions coincide, so the second point is
                // added only when it differs, avoiding a duplicate.
                if (xSimpleStart != xSimpleEnd || ySimpleStart != ySimpleEnd)
                {
                    thiessenSegment.AddRepresentationPointWithToleranceControl(xSimpleEnd, ySimpleEnd);
                }

                // Step equals the tolerance, so consecutive points are at least one tolerance
                // apart and the segment's tolerance-based key check does not reject them as
                // duplicates.
                startDistance += (arbitratyDistanceMultipler / 2);
            }
        }

        /// <summary>
        /// List of segments in the collection.
        /// </summary>
        public IEnumerable<IThiessenSegment> Segments
        {
            get { return m_thiessenSegments; }
        }

        /// <summary>
        /// Returns the segments of one parent ID as the underlying collection gives them; no copy
        /// is made here.
        /// </summary>
        internal IList<IThiessenSegment> this[string parentId]
        {
            get
            {
                return m_thiessenSegments.GetSegmentsByParent(parentId);
            }
        }

        /// <summary>
        /// Creates a sub-collection of lines from the current collection using criteria for 
        /// polygons to belong to the new collection. Uses precise calculation 
        /// to get only those boundaries, which are either inside or completely copincide with 
        /// the bondary of a new ThiessenBoundary.
        /// </summary>
        /// <param name="parentIds">Filter on Parent IDs. Null means no filter to be applied.</param>
        /// <param name="thiessenBoundary">Thissen boundary to remove those polygons located outside of it. Null means no filter to be applied.</param>
        /// <returns>New line collection</returns>
        public IThiessenLineCollection MakeStrictlyFilteredSubcollection(HashSet<string> parentIds, IThiessenBoundary thiessenBoundary)
        {
            // The new collection gets this tolerance but starts empty; the adapter fills it in
            // FillCollection.
            var lineCollection = CreateLineCollection();

            lineCollection.SetBoundary(thiessenBoundary);

            var adapter = new StrictThiessenSegmentAdapter(Tolerance)
            {
                Boundary = thiessenBoundary,
                LineCollection = lineCollection,
                Engine = CreateSegmentAdapterEngine()
            };

            // A null parentIds set means no filtering; otherwise only segments whose ParentID is
            // in the set reach the adapter.
            foreach (var segment in m_thiessenSegments)
            {
                if (parentIds == null || parentIds.Contains(segment.ParentID))
                {
                    adapter.AddSegment(segment);
                }
            }

            // Must run after all segments are added, because the adapter replaces the target
            // collection's segments in one step.
            adapter.FillCollection();
            return lineCollection;
        }

        /// <summary>
        /// Creates a sub-collection of lines from the current collection using rough 
        /// criteria for polygons to belong to the new collection. Uses a logic to 
        /// take those boundaries, which are inside the boundary or have any 
        /// vertex in common with it.
        /// </summary>
        /// <param name="newBoundary">New Thissen boundary to get the intersecting polygons. Null means no filter to be applied.</param>
        /// <returns>New line collection</returns>        
        public IThiessenLineCollection MakeSubcollectionByBoundary(IThiessenBoundary newBoundary)
        {
            var lineCollection = CreateLineCollection();

            lineCollection.SetBoundary(newBoundary);

            var adapter = new PossiblyParticipatingThiessenSegmentAdapter(Tolerance)
            {
                Boundary = newBoundary,
                LineCollection = lineCollection,
                Engine = CreateSegmentAdapterEngine()
            };

            // No parent filtering here; every segment goes to the adapter, which applies the
            // boundary test.
            foreach (var segment in m_thiessenSegments)
            {
                adapter.AddSegment(segment);
            }

            adapter.FillCollection();
            return lineCollection;
        }

        private ThiessenLineCollection CreateLineCollection() 
        {
            return new ThiessenLineCollection(Tolerance);
        }

        /// <summary>
        /// Returns a set of PolyLines that represent the geometries behind the segments within this instance. 
        /// The PolyLines are generated based on the initial points of each boundary.
        /// </summary>
        public IThiessenLineBindingCollection GetRepresentingGeometries()
        {
            var result = new ThiessenLineBindingCollection();

            foreach (var parendId in m_thiessenSegments.ParentIds)
            {
                // Parent IDs must be integer strings; int.Parse throws FormatException on any
                // other value.
                var id = int.Parse(parendId);
                var segmentsWithSameId = m_thiessenSegments.GetSegmentsByParent(parendId);
                if (segmentsWithSameId.Count <= 0)
                {
                    continue;
                }

                // The first segment only supplies a compatible geometry type for the multipoint;
                // its points are added in the loop below.
                var multipoint = EngineGeometryFactory.Default.CreateCompatibleMultipoint(segmentsWithSameId[0].Segment);
                //iterate through the segments to produce multipoint geometry behind the boundary
                for (int i = 0; i < segmentsWithSameId.Count; i++)
                {
                    var slicedSegment = segmentsWithSameId[i];
                    multipoint.AddPoint(slicedSegment.QueryFirstRepresentingPoint());
                }

                //add the one from the end
                var lastSlicedSegment = segmentsWithSameId[segmentsWithSameId.Count - 1];
                // One point per segment comes from its start; the last segment's end point is
                // added only when that segment has more than one representing point, since
                // otherwise its start and end are the same midpoint.
                if (lastSlicedSegment.RepresentedBySeveralPoints)
                {
                    multipoint.AddPoint(lastSlicedSegment.QueryLastRepresentingPoint());
                }

                result.Add(new ThiessenLineBinding(id) { Shape = multipoint });
            }
            return result;
        }

        /// <summary>
        /// Creates a sub-collection of lines from the current collection using rough 
        /// criteria for polygons to belong to the new collection. Uses a logic to 
        /// take those boundaries, which are inside the boundary or have any 
        /// vertex in common with it.
        /// </summary>
        /// <param name="newBoundary">New Thissen boundary to get the intersecting polygons. Null means no filter to be applied.</param>
        /// <returns>New line collection</returns>
        public IThiessenLineCollection MakeSubcollectionByBoundary(IEnginePolygon newBoundary)
        {
            var thiessenBoundary = ThiessenBoundary.FromPolygon(newBoundary);            
          
            return MakeSubcollectionByBoundary(thiessenBoundary);
        }

        /// <summary>
        /// Creates a sub-collection of lines from the current collection using criteria for 
        /// polygons to belong to the new collection. Uses precise calculation 
        /// to get only those boundaries, which are either inside or completely copincide with 
        /// the bondary of a new ThiessenBoundary.
        /// </summary>
        /// <param name="parentIds">Filter on Parent IDs. Null means no filter to be applied.</param>        
        /// <param name="newBoundary">Polygon representing new boundary.</param>
        /// <returns>New line collection</returns>
        public IThiessenLineCollection MakeStrictlyFilteredSubcollection(HashSet<string> parentIds, IEnginePolygon newBoundary)
        {
            var thiessenBoundary = ThiessenBoundary.FromPolygon(newBoundary);
            return MakeStrictlyFilteredSubcollection(parentIds, thiessenBoundary);
        }

        private ThiessenSegmentAdapterEngine CreateSegmentAdapterEngine()
        {
            return new ThiessenSegmentAdapterEngine();
        }   
    }
}
