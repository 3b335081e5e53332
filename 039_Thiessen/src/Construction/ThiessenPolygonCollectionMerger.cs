/*
 * Merges the Voronoi areas of each input line's representation points into polygon point rings,
 * grouped by parent line id. The public entry runs the thread-pool variant, with one work item per
 * line. Each work item writes into a shared ThiessenResultPolygonNodes under a lock and decrements
 * a shared countdown. The caller blocks until all items are done and then rethrows the first
 * recorded error. A sequential variant does the same work on the calling thread, and
 * ThiessenLineRepresentations must be set before either runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.Core.Classic.Fortune;
using Thiessen.Construction.Components;
using Thiessen.Utilities;

namespace Thiessen.Construction {
    internal class ThiessenPolygonCollectionMerger {
        public IEnumerable<ThiessenLineApproximationGeometries> ThiessenLineRepresentations {
            get;
            set;
        }

        #region Merge polygons (single-threaded)

        public ThiessenResultPolygonNodes MergePolygonsWithoutArcObjects(VoronoiDiagramAreas voronoiDiagramAreas) {

            return MergePolygonsWithoutArcObjectsViaAsync(voronoiDiagramAreas);
        }

        /// <summary>
        /// Sequential variant: each segment's points are merged on their own, and all results for a
        /// line are appended to one list stored under that line's id.
        /// </summary>
        internal ThiessenResultPolygonNodes MergePolygonsWithoutArcObjectsViaSync(VoronoiDiagramAreas voronoiDiagramAreas) {
            ThiessenResultPolygonNodes polygonPoints = new ThiessenResultPolygonNodes();

            foreach (var lineRepresentations in ThiessenLineRepresentations) {

                string parentLineId = lineRepresentations.ParentLineId;

                foreach (var segmentPoints in lineRepresentations.GetSegmentRepresentationsFromStartToEnd()) {

                    var mergedPolygons = MergePolygonsForInputLine(voronoiDiagramAreas, segmentPoints);

                    if (!polygonPoints.TryGetValue(parentLineId, out List<IList<FortuneVector>> pointsCollection)) {
                        polygonPoints[parentLineId] = pointsCollection = new List<IList<FortuneVector>>();
                    }

                    pointsCollection.AddRange(mergedPolygons);
                }
            }

            return polygonPoints;
        }

        /// <summary>
        /// Representation points with no owning area in the diagram are skipped; the rest are
        /// merged in segment order by one ThiessenPolygonMerger.
        /// </summary>
        private IEnumerable<IList<FortuneVector>> MergePolygonsForInputLine(VoronoiDiagramAreas voronoiDiagramAreas, IEnumerable<FortuneVector> segmentPoints) {

            ThiessenPolygonMerger m = new ThiessenPolygonMerger();
            foreach (FortuneVector representationPoint in segmentPoints) {
                if (voronoiDiagramAreas.ContainsOwner(representationPoint)) {
                    VoronoiDiagramArea diagramArea = voronoiDiagramAreas[representationPoint];
                    m.AppendDiagramArea(diagramArea);
                }
            }

            return m.MergeResult();
        }

        #endregion

        #region Merge polygons (multi-threaded)

        internal ThiessenResultPolygonNodes MergePolygonsWithoutArcObjectsViaAsync(VoronoiDiagramAreas voronoiDiagramAreas) {
            ThiessenResultPolygonNodes polygonPoints = new ThiessenResultPolygonNodes();

            // The sequence is enumerated here and again in the loop below. Both passes must yield
            // the same number of lines, since the countdown waits for exactly this many
            // decrements.
            int numberOfTasks = ThiessenLineRepresentations.Count();
            if (numberOfTasks == 0) {
                return polygonPoints;
            }

            CountdownResetEvent countdownResetEvent = new CountdownResetEvent(numberOfTasks);
            var tasks = new List<ThiessenPolygonMergingTask>();

            foreach (var lineRepresentations in ThiessenLineRepresentations) {
       
                ThiessenPolygonMergingTask task = new ThiessenPolygonMergingTask() {
                    ParentLineId = lineRepresentations.ParentLineId,
                    LineApproximation = lineRepresentations,
                    VoronoiDiagramAreas = voronoiDiagramAreas,
                    PolygonPoints = polygonPoints,
                    Completed = countdownResetEvent
                };
                tasks.Add(task);
                // This binds to the MergePolygonsForInputLine(object) overload, and every queued
                // task shares the same result dictionary and countdown.
                System.Threading.ThreadPool.QueueUserWorkItem(MergePolygonsForInputLine, task);



            }

            // Blocks the caller until every queued task has decremented the countdown; a task that
            // threw hands its exception on to the caller here.
            countdownResetEvent.ResetEvent.WaitOne();

            // When several tasks fail, only the first one in queue order is rethrown.
            ThiessenPolygonMergingTask failedTask = tasks.FirstOrDefault(t => t.Error != null);
            if (failedTask != null) {
                throw failedTask.Error;
            }

            return polygonPoints;
        }

        /// <summary>
        /// Runs on a thread-pool thread. Exceptions are caught and stored on the task so they do
        /// not escape the worker.
        /// </summary>
        private void MergePolygonsForInputLine(object status) {
            ThiessenPolygonMergingTask task = (ThiessenPolygonMergingTask)status;

            string parentLineId = task.ParentLineId;

            try {
            foreach (var segmentPoints in task.LineApproximation.GetSegmentRepresentationsFromStartToEnd()) {

                var mergingResult = MergePolygonsForInputLineNoProgress(task.VoronoiDiagramAreas, segmentPoints);

                var errors = mergingResult.Errors;

                bool isConstructedWithError = errors.IsConstructedWithError;
                bool somePolygonsHadNoIntersections = errors.SomePolygonsHadNoIntersections;
                bool somePolygonsHadSeveralIntersections = errors.SomePolygonsHadSeveralIntersections;
                bool somePolygonsWereFlattened = errors.SomePolygonsWereFlattened;

                int p = mergingResult.MergedPolygons.Count();


                // All work items share this dictionary, so creating a line's list and appending to
                // it must happen under the same lock.
                lock (task.PolygonPoints) {
                    if (!task.PolygonPoints.TryGetValue(parentLineId, out List<IList<FortuneVector>> pointsCollection)) {
                        task.PolygonPoints[parentLineId] = pointsCollection = new List<IList<FortuneVector>>();
                    }

                    pointsCollection.AddRange(mergingResult.MergedPolygons);
                }
            }
            }
            catch (Exception ex) {
                task.Error = ex;
            }
            finally {
                // Decrementing in finally means a failed line still counts down; without it, the
                // caller's wait would never end.
                task.Completed.Decrement();
            }

        }

        /// <summary>
        /// Carries one line's inputs to a worker and carries its error back to the caller. Error is
        /// read only after the countdown has released the waiting caller.
        /// </summary>
        class ThiessenPolygonMergingTask {
            public string ParentLineId { get; set; }

            public VoronoiDiagramAreas VoronoiDiagramAreas { get; set; }


            public ThiessenLineApproximationGeometries LineApproximation { get; set; }
            public ThiessenResultPolygonNodes PolygonPoints { get; set; }
            public CountdownResetEvent Completed { get; set; }

            public Exception Error { get; set; }

        }

        /// <summary>
        /// Pairs a segment's merged rings with the error flags gathered from the areas that formed
        /// them.
        /// </summary>
        class ThiessenPolygonsMergingResult {
            public ThiessenPolygonsMergingResult() {
                Errors = new VoronoiDiagramAreaErrors();
            }

            public IEnumerable<IList<FortuneVector>> MergedPolygons { get; set; }

            public VoronoiDiagramAreaErrors Errors { get; set; }
        }



        /// <summary>
        /// Performs the same walk as the sequential merge but also combines each used area's error
        /// flags into the result. The flags are merged before the area is appended.
        /// </summary>
        private ThiessenPolygonsMergingResult MergePolygonsForInputLineNoProgress(VoronoiDiagramAreas voronoiDiagramAreas, List<FortuneVector> segmentPoints) {

            ThiessenPolygonsMergingResult r = new ThiessenPolygonsMergingResult();

            ThiessenPolygonMerger m = new ThiessenPolygonMerger();
            for (int i = 0; i < segmentPoints.Count; i++) {
                FortuneVector representationPoint = segmentPoints[i];
                if (voronoiDiagramAreas.ContainsOwner(representationPoint)) {
                    VoronoiDiagramArea diagramArea = voronoiDiagramAreas[representationPoint];
                    r.Errors.Merge(diagramArea.Errors);
                    m.AppendDiagramArea(diagramArea);
                }
            }

            r.MergedPolygons = m.MergeResult();

            return r;
        }

        #endregion
    }
}
