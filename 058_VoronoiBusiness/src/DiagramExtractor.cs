/*
 * Turns the cells of a constructed BoostVoronoi engine back into diagrams in the caller's original
 * coordinates. Each ExtractOriginalDiagrams overload chooses which cell categories count.
 * ExtractDiagrams groups those cells by input site, merges each site's finite cells and builds a
 * VoronoiDiagram for each merged cell. UnscaleDiagrams then undoes the centring and scaling
 * recorded on the prepared input. Construct must already have run on the engine. Site indexes must
 * follow the order of the prepared collection, because a site index is used directly as a position
 * in that collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Voronoi.Business.Construction;
using Voronoi.Domain;
using Voronoi.Business.Index;
using SharpBoostVoronoi;
using SharpBoostVoronoi.Output;

namespace Voronoi.Business
{

    /// <summary>
    /// Constructs the original diagram (scaled from fuzzy).
    /// </summary>
    internal class DiagramExtractor
    {
        /// <summary>
        /// This scale is passed to each VoronoiDiagramUnderConstruction; unscaling instead uses the
        /// scale stored on the prepared input.
        /// </summary>
        private readonly double m_diagramScale;

        public DiagramExtractor(double diagramScale)
        {
            m_diagramScale = diagramScale;
        }

        public VoronoiDiagrams ExtractOriginalDiagrams(BoostVoronoi engine, VoronoiSegments scaledSegments)
        {
            // Segment input yields start-point, end-point and interior cells for a segment, plus
            // single points; all are kept so that a segment's whole region can be merged.
            var diagrams = ExtractDiagrams(engine,
                                           scaledSegments.ToList<IVoronoiOriginalOidProvider>(),
                                           new HashSet<CellSourceCatory>
                                           {
                                               CellSourceCatory.SegmentStartPoint,
                                               CellSourceCatory.SegmentEndPoint,
                                               CellSourceCatory.Segment,
                                               CellSourceCatory.Single_Point
                                           });
            // Edges go back to the original frame before wrapping, and the overlap flag set during
            // preparation is copied onto the result.
            var unscaledDiagrams = UnscaleDiagrams(diagrams, scaledSegments.ScaleOfOriginal, scaledSegments.RelativeCenter);
            var originalDiagram = new VoronoiDiagrams(unscaledDiagrams);
            originalDiagram.OriginalDataHadOverlaps = scaledSegments.OriginalDataHadOverlaps;
            return originalDiagram;
        }

        public VoronoiDiagrams ExtractOriginalDiagrams(BoostVoronoi engine, VoronoiPoints scaledPoints)
        {
            // Only Point cells are kept here, so cells from segments fed to the same engine are
            // dropped.
            var diagrams = ExtractDiagrams(engine,
                                           scaledPoints.ToList<IVoronoiOriginalOidProvider>(),
                                           new HashSet<CellSourceCatory>
                                           {
                                               CellSourceCatory.Point
                                           });
            var unscaledDiagrams = UnscaleDiagrams(diagrams, scaledPoints.ScaleOfOriginal, scaledPoints.RelativeCenter);
            return new VoronoiDiagrams(unscaledDiagrams);
        }

        private VoronoiDiagram[] ExtractDiagrams(BoostVoronoi engine, List<IVoronoiOriginalOidProvider> origins, HashSet<CellSourceCatory> validSourceCategories)
        {
            var diagrams = new List<VoronoiDiagram>();

            var cells = new List<Cell>();

            // Every engine cell is visited and filtered by category before any grouping happens.
            for (var i = 0; i != engine.CountCells; ++i)
            {
                var cell = engine.GetCell(i);
                if (validSourceCategories.Contains(cell.SourceCategory))
                {
                    cells.Add(cell);
                }
            }

            // There is one group per Site index; a segment site can own several cells, such as its
            // start-point, end-point and segment cells.
            foreach (var voronoiCells in cells.ToLookup(c => c.Site))
            {
                var siteCells = voronoiCells.ToArray();
                // A group whose site index lies past the end of origins produces no diagram.
                if (voronoiCells.Key < origins.Count)
                {
                    var original = origins.ElementAt((int)voronoiCells.Key);
                    var groupedCells = new List<MergableCell>();
                    for (var index = 0; index < siteCells.Length; ++index)
                    {
                        var vc = siteCells[index];
                        // Cells with no edges are skipped, and so are cells that MergableCell
                        // reports as infinite.
                        if (vc.EdgesIndex.Count > 0)
                        {
                            var edges = vc.EdgesIndex.Select(engine.GetEdge).ToArray();
                            var groupedCell = new MergableCell(edges);
                            if (!groupedCell.IsInfinite)
                            {
                                if (vc.SourceCategory == CellSourceCatory.SegmentStartPoint ||
                                    vc.SourceCategory == CellSourceCatory.SegmentEndPoint)
                                {
                                    // End-point cells go to the front so that one of them, if any
                                    // exists, becomes the main cell the others merge into; with
                                    // two, the one met later ends up first.
                                    groupedCells.Insert(0, groupedCell);
                                }
                                else
                                {
                                    groupedCells.Add(groupedCell);
                                }
                            }
                        }
                    }

                    if (groupedCells.Any())
                    {
                        var mainCell = groupedCells[0];
                        var subCells = groupedCells.Skip(1).ToArray();
                        // Each cell that TryMerge yields becomes its own diagram, and all of them
                        // are tagged with the same original.
                        foreach (var cell in mainCell.TryMerge(subCells))
                        {
                            var diagram = new VoronoiDiagramUnderConstruction(cell, engine, m_diagramScale);
                            diagrams.Add(diagram.ToDiagram(original));
                        }
                    }
                }
            }

            return diagrams.ToArray();
        }

        private VoronoiDiagram[] UnscaleDiagrams(VoronoiDiagram[] diagrams, double scale, VoronoiPoint relativeCenter)
        {
            var unscaledDiagrams = new List<VoronoiDiagram>();
            // Example: with scale 100 and relative centre (500, 200), a vertex at (250, -100)
            // becomes (2.5, -1) after multiplying, then (502.5, 199) after the shift.
            var backwardScale = 1 / scale;
            foreach (var diagram in diagrams)
            {
                var unscaledDiagram = new VoronoiDiagram(diagram.Origin,
                                                         diagram.Edges.Select(e => e.Multiply(backwardScale)
                                                                                    .Add(relativeCenter))
                                                                      .ToArray());
                unscaledDiagrams.Add(unscaledDiagram);
            }
            return unscaledDiagrams.ToArray();
        }
    }
}
