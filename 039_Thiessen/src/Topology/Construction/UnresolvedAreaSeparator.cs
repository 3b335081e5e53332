/*
 * Finishes a side-polygon merge for polygons that cannot be settled directly. After topology rings
 * are joined and merge candidates are split into main polygons keyed by parent id and additional
 * parts, each remaining additional part seeds a flood fill over neighbouring rings that gathers
 * connected parts and main polygons into an unresolved area. Main polygons left outside every area
 * are collected as they are; each unresolved area is then rebuilt by a nested Thiessen
 * construction limited to its own parent lines and catchment, and the resulting polygons join the
 * same collection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Thiessen.CommonCore.Components;
using Thiessen.Construction.Components;
using Thiessen.CoreGeometry;
using Thiessen.Definition;
using Thiessen.Topology.TopologyTools;

namespace Thiessen.Topology.Construction {
    public class UnresolvedAreaSeparator : SidePolygonMerger, IUnresolvedAreaSeparator {
        /// <summary>
        /// Sets the inherited AfterMergeCollector to a modified-polygon collector before any merge
        /// runs.
        /// </summary>
        public UnresolvedAreaSeparator() {
            AfterMergeCollector = new ModifiedPolygonsCollectorAfterMerge();
        }

        /// <summary>
        /// Set by ConstructUnresolvedAreas; RemoveOutsideGeometries reads it only after that call.
        /// </summary>
        private IPartiallyResolvedMerge PartialMergeResults { get; set; }

        /// <summary>
        /// Full set of input lines from which each unresolved area takes the subset for its own
        /// parents.
        /// </summary>
        public IThiessenLineCollection MainLineCollection { get; set; }

        public ISimplifiedThiessenForLineConstructionOptions Options { get; set; }

        /// <summary>
        /// Chooses the generalization step applied after each nested build; the nested builders
        /// themselves always get true.
        /// </summary>
        public bool ForceSimplifiedGeneralization { get; set; }

        /// <summary>
        /// Steps must run in this order: the ring map must exist before areas are grown, and areas
        /// must be grown before main polygons are collected, because growing removes absorbed main
        /// polygons from MainPolygonsByParentId so they are not collected twice.
        /// </summary>
        public override IThiessenResultPolygonsCollection RemoveOutsideGeometries(IThiessenLineBindingCollection binding) {
            var joinedTopologyPolys = TopologyContent.JoinEachSingleExternalRingWithContainedInternalRings();
            JoinTaskDescription = FindPrimaryPolygonsAndPartsToJoinWithThem(joinedTopologyPolys, binding);
            m_polygonsByRingId = RegisterContainingPolygonsForEachContainedRing();
            ConstructUnresolvedAreas();
            var polygonCollection = CollectModifiedPolygons(JoinTaskDescription.MainPolygonsByParentId);
            foreach (var unresolvedArea in PartialMergeResults.UnresolvedAreas) {
                ISimpleTopologyPolygon polygonArea = unresolvedArea.ResultantPolygon;
                // Parent ids become invariant-culture strings, such as 1234 to "1234", the same
                // formatting applied to oids when input lines are added.
                var parentStringIdHashSet = new HashSet<string>(unresolvedArea.IncludedParentIds.Cast<int>().Select(parentId => parentId.ToString(CultureInfo.InvariantCulture)));
                var resplittingResult = ResplitUnresolvedShape(polygonArea, parentStringIdHashSet);
                // An oid already present in the collection throws InvalidOperationException, so no
                // polygon id may come from two sources.
                foreach (int oid in resplittingResult.Oids) {
                    if (!polygonCollection.ContainsPolygonOid(oid)) {
                        polygonCollection.Add(resplittingResult[oid]);
                    } else {
                        throw new InvalidOperationException();
                    }
                }
                // Parts the nested build leaves unassigned are kept as unassigned polygons rather
                // than dropped.
                foreach (var unassignedPolygon in resplittingResult.UnassignedPolygons) {
                    polygonCollection.AddUnassignedPolygon(unassignedPolygon);
                }
            }
            return polygonCollection;
        }

        /// <summary>
        /// An area with no parent ids has no lines to split by, so it is returned whole as one
        /// unassigned polygon.
        /// </summary>
        private IThiessenResultPolygonsCollection ResplitUnresolvedShape(ISimpleTopologyPolygon unresolvedPolygon, HashSet<string> parentStringIdHashSet) {
            if (parentStringIdHashSet.Count == 0) {
                var collection = new Thiessen.CommonCore.Components.ThiessenResultPolygonsCollection();
                collection.AddUnassignedPolygon(unresolvedPolygon.ToResultantPolygon());
                return collection;
            }
            // The area's own geometry becomes the catchment, and fresh extended options receive
            // the outer settings through AssignFrom, which requires Options to be extended
            // options.
            var constructor = new InternalThiessenTaskDefinitionConstructor() {
                CatchmentPolygon = unresolvedPolygon.Geometry,
                Options = new ExtendedThiessenForLineConstructionOptions()
            };
            constructor.Options.AssignFrom(Options);
            // The line collection is narrowed to this area's parent ids and boundary before the
            // nested build.
            var definition = constructor.Construct(MainLineCollection.MakeStrictlyFilteredSubcollection(parentStringIdHashSet, unresolvedPolygon.ToThiessenBoundary()));
            var engine = new ThiessenPolygonBuilderForLines {
                TaskDefinition = definition,
                ForceSimplifiedGeneralization = true
            };
            // Polygons are built first; the chosen generalization step then works on them.
            engine.BuildPolygons();
            if (ForceSimplifiedGeneralization) {
                engine.GeneralizeRemovingOutsideGeometries();
            } else {
                engine.GeneralizeWithRespliting();
            }
            return engine.PolygonCollection;
        }

        /// <summary>
        /// Treats AdditionalPolygons as a queue: each pass removes the first entry, unregisters its
        /// contained rings so neighbours no longer reach it, and grows an area from it. Growing
        /// also removes absorbed parts from the list, so they never seed an area of their own, and
        /// the loop ends when the list is empty.
        /// </summary>
        private void ConstructUnresolvedAreas() {
            PartialMergeResults = InstantiatePartiallyResolvedMerge();
            var unresolvedAreas = PartialMergeResults.UnresolvedAreas;
            var additionalPolygons = JoinTaskDescription.AdditionalPolygons;
            while (additionalPolygons.Count > 0) {
                var additionalPolygon = additionalPolygons[0];
                additionalPolygons.RemoveAt(0);
                foreach (int ringId in additionalPolygon.ContainedRingIDs.Keys) {
                    m_polygonsByRingId.Remove(ringId);
                }
                var unresolvedArea = new ThiessenUnresolvedArea(additionalPolygon);
                CompleteUnresolvedArea(unresolvedArea, additionalPolygon);
                unresolvedAreas.Add(unresolvedArea);
            }
        }

        private IPartiallyResolvedMerge InstantiatePartiallyResolvedMerge() {
            return new PartiallyResolvedMerge();
        }

        /// <summary>
        /// Recursive flood fill from basePolygon over neighbour rings still registered in the ring
        /// map. Two main polygons never join directly, but either can be pulled in through an
        /// additional part: if part P touches main M1 and part P2, and P2 touches main M2, growing
        /// from P gathers M1 and P2, then M2 through P2, whether or not M1 also touches M2.
        /// </summary>
        private void CompleteUnresolvedArea(ThiessenUnresolvedArea unresolvedArea, ISimpleTopologyPolygon basePolygon) {
            bool isBasePolygonMain = JoinTaskDescription.IsMainPolygon(basePolygon);
            var mainPolygonsByParentId = JoinTaskDescription.MainPolygonsByParentId;
            var additionalPolygons = JoinTaskDescription.AdditionalPolygons;
            foreach (int ringId in basePolygon.NeighborRingIDs.Keys) {
                if (m_polygonsByRingId.ContainsKey(ringId)) {
                    var contiguousPolygon = m_polygonsByRingId[ringId];
                    bool isContiguousPolygonMain = JoinTaskDescription.IsMainPolygon(contiguousPolygon);
                    // A main-to-main adjacency is skipped and its ring stays registered in the
                    // map.
                    if (!(isBasePolygonMain & isContiguousPolygonMain)) {//not main to main
                        // Unregistering the ring before recursing stops the fill from following
                        // the same link again.
                        m_polygonsByRingId.Remove(ringId);
                        if (!unresolvedArea.ContainsPolygon(contiguousPolygon)) {
                            // The polygon leaves its source, the main map or the additional list,
                            // so it is neither collected as a main polygon nor used as a seed
                            // later.
                            if (isContiguousPolygonMain) {
                                mainPolygonsByParentId.Remove(contiguousPolygon.ParentId);
                                unresolvedArea.AddMainPolygon(contiguousPolygon);
                            } else {
                                additionalPolygons.Remove(contiguousPolygon);
                                unresolvedArea.AddAdditionalPolygon(contiguousPolygon);
                            }
                            CompleteUnresolvedArea(unresolvedArea, contiguousPolygon);
                        }
                    }
                }
            }
        }
    }
}
