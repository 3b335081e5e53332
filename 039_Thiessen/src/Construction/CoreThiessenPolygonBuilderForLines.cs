/*
 * Builds Thiessen polygons for a set of lines within a boundary. It checks its inputs, splits the
 * boundary into sub-boundaries, and runs one subtask per sub-boundary, all feeding one shared
 * raw-data aggregator that merges the results. Boundary, lines, options and tolerance are read
 * through TaskDefinition on every access, so it and the three injected collaborators must be set
 * before BuildPolygons. The two Generalize methods work on a finished collection: they build a
 * topology from TopologyFactory and generalize it at half the tolerance. They then call either
 * RemoveOutsideGeometries or ResplitOutsideGeometries with RepresentingGeometries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Thiessen.CommonCore.Components;
using Thiessen.Construction.Components;
using Thiessen.Topology;

namespace Thiessen.Construction
{
    public class CoreThiessenPolygonBuilderForLines
    {
        public IEngineThiessenTaskDefinition TaskDefinition { get; set; }

        public IThiessenLineBindingCollection RepresentingGeometries { get; set; }

        /// <summary>
        /// Has no storage of its own; reads and writes go to the set held by TaskDefinition.
        /// </summary>
        public HashSet<int> ExcludedOids
        {
            get
            {
                return TaskDefinition.ExcludedOids;
            }
        }

        public IThiessenSubBoundaryConstructor PolygonSplitter { get; set; }

        public IRawThiessenDataAggregator RawDataAggregator { get; set; }

        /// <summary>
        /// These private accessors re-read TaskDefinition and Options each time, so a change to
        /// either is seen on the next access.
        /// </summary>
        private IThiessenBoundary MainBoundary
        {
            get
            {
                return TaskDefinition.Boundary;
            }
        }

        private IThiessenLineCollection ThiessenLineCollection
        {
            get
            {
                return TaskDefinition.ThiessenLineCollection;
            }
        }

        private IThiessenForLineConstructionOptions Options
        {
            get
            {
                return TaskDefinition.Options;
            }
        }

        private IUserCancelValidator UserCancelValidator
        {
            get
            {
                return Options.UserCancelValidator;
            }
        }

        private IThiessenProgressBar AuxiliaryProgressBar
        {
            get
            {
                return Options.AuxiliaryProgressBar;
            }
        }

        private double Tolerance
        {
            get
            {
                return Options.Tolerance;
            }
        }

        private string ProgressTemplateMessage
        {
            get
            {
                return Options.ProgressTemplateMessage;
            }
        }

        /// <summary>
        /// Passed straight through to ResplitOutsideGeometries; BuildPolygons does not read it.
        /// </summary>
        public bool ForceSimplifiedGeneralization { get; set; }
        
        public TopologyFactory TopologyFactory { get; set; }

        /// <summary>
        /// TaskDefinition.Validate runs first, so a null TaskDefinition fails with
        /// NullReferenceException instead of these messages. TopologyFactory is not checked here;
        /// only the Generalize methods use it.
        /// </summary>
        private void Validate()
        {
            TaskDefinition.Validate();

            if (RepresentingGeometries == null)
            {
                throw new InvalidOperationException("RepresentingGeometries is not initialized");
            }
            if (PolygonSplitter == null)
            {
                throw new InvalidOperationException("PolygonSplitter is not initialized");
            }
            if (RawDataAggregator == null)
            {
                throw new InvalidOperationException("RawDataAggregator is not initialized");
            }
        }

        public void BuildPolygons()
        {
            Validate();

            Stopwatch polygonBuildStopWatch = new Stopwatch();
            polygonBuildStopWatch.Start();

            // Must come before the loop, which calls UserCancelValidator and AuxiliaryProgressBar
            // from Options without null checks.
            Options.InitializeMissingItemsWithDefaults();

            // This path returns before SetTolerance and ResetAggregation, so the aggregator's
            // tolerance and earlier contents stay as they were.
            if (ThiessenLineCollection.TotalLength == 0)
            {
                // Simple case: as there are no polylines to process, we return 
                // polygons as raw datas coinciding with the boundary itself.
                // This resolves a bug with zero polylines.
                RawDataAggregator.AppendRawData(new[] { this.MainBoundary.ToRawData() }, this.MainBoundary);
                return;
            }

            IList<IThiessenBoundary> subBoundaries = SplitMainBoundaryToSubBoundaries();

            // Tolerance is set and the aggregation cleared before any sub-boundary appends data,
            // so results from an earlier run are not mixed in.
            RawDataAggregator.SetTolerance(Tolerance);
            RawDataAggregator.ResetAggregation();

            try
            {
                // The bar is sized to the sub-boundary count, and its first message already uses
                // index 1. With 4 sub-boundaries the loop formats (1,4), (2,4), (3,4), (4,4).
                AuxiliaryProgressBar.Initialize(string.Format(ProgressTemplateMessage, 1, subBoundaries.Count), subBoundaries.Count);

                for (int subBoundaryIndex = 0; subBoundaryIndex < subBoundaries.Count; subBoundaryIndex++)
                {
                    // Cancellation is checked once per sub-boundary, so it can only be observed
                    // between sub-boundaries, not inside one.
                    UserCancelValidator.ValidateCanceled();
                    AuxiliaryProgressBar.Message = string.Format(ProgressTemplateMessage, subBoundaryIndex + 1, subBoundaries.Count);

                    IThiessenBoundary subBoundary = subBoundaries[subBoundaryIndex];

                    // Each sub-boundary gets a fresh subtask and polygon constructor. All of them
                    // share this RawDataAggregator, which accumulates results across iterations.
                    ThiessenPolygonBuilderForLinesSubtask subtask = new ThiessenPolygonBuilderForLinesSubtask()
                                                                    {
                                                                        RawDataAggregator = this.RawDataAggregator,
                                                                        TaskDefinition = TaskDefinition,
                                                                        PolygonCollectionConstructor = new ThiessenPolygonsCollectionConstructor()
                                                                    };
                    
                    subtask.BuildPolygonsForSubBoundary(subBoundary);
                }
            }
            catch (Exception)
            {
                throw;
            }

            polygonBuildStopWatch.Stop();
        }

        public IThiessenResultPolygonsCollection GeneralizeRemovingOutsideGeometries(IThiessenResultPolygonsCollection polygonCollection)
        {
            return CreateGeneralizedTopology(polygonCollection).RemoveOutsideGeometries(this.RepresentingGeometries);
        }

        public IThiessenResultPolygonsCollection GeneralizeWithRespliting(IThiessenResultPolygonsCollection polygonCollection, ISimplifiedThiessenForLineConstructionOptions resplittingOptions)
        {
            return CreateGeneralizedTopology(polygonCollection).ResplitOutsideGeometries(this.RepresentingGeometries, this.ThiessenLineCollection, resplittingOptions, this.ForceSimplifiedGeneralization);
        }

        private SimplePolygonTopology CreateGeneralizedTopology(IThiessenResultPolygonsCollection polygonCollection)
        {
            var topology = this.TopologyFactory.CreateTopology();
            topology.BuildTopology(polygonCollection);
            // Snapping uses half the tolerance; a Tolerance of 0.2 generalizes at 0.1.
            topology.Generalize(0.5 * Options.Tolerance);
            return topology;
        }

        private IList<IThiessenBoundary> SplitMainBoundaryToSubBoundaries()
        {
            // The splitter is configured through properties just before each call, so whatever
            // lines and tolerance it held earlier are overwritten.
            PolygonSplitter.ThiessenLines = this.ThiessenLineCollection;
            PolygonSplitter.Tolerance = Tolerance;
            return PolygonSplitter.SplitToSubBoundaries(this.MainBoundary);
        }
    }
}
