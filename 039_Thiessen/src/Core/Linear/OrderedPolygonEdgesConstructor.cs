/*
 * Orders each segment's unordered cell edges into one vertex sequence per segment. Edges are
 * walked as a chain: first forward from the first edge's second vertex, appending, and then
 * backward from the chain's head, prepending. When neither direction can extend the chain, the
 * remaining edges start a new separate chain. After all edges are used, every separate chain is
 * spliced onto the main chain, closest end first. A per-segment dictionary of visited vertices
 * keeps the walk from revisiting a vertex or closing the ring twice.
 */
using System.Collections.Generic;
using Thiessen.Core.Linear.AddAlgorithm;

namespace Thiessen.Core.Linear
{
    internal class OrderedPolygonEdgesConstructor
    {
        public IDictionary<IThiessenSegment, IList<SimpleVector>> OrderVertices(IDictionary<IThiessenSegment, IList<SimpleLineEdge>> roundedEdges)
        {
            IDictionary<IThiessenSegment, IList<SimpleVector>> results = new Dictionary<IThiessenSegment, IList<SimpleVector>>();
            foreach (var edgePair in roundedEdges)
            {
                var segment = edgePair.Key;
                var tempEdges = new List<SimpleLineEdge>(edgePair.Value);
                // The entry is registered before the edge check, so a segment with no edges still
                // gets an empty vertex list in the result.
                var rVertices = results[segment] = new List<SimpleVector>();
                // Used only as a set of vertices already placed, keyed by SimpleVector equality;
                // key and value are the same vertex.
                var cache = new Dictionary<SimpleVector, SimpleVector>();
                if (tempEdges.Count > 0)
                {
                    if (!cache.ContainsKey(tempEdges[0].VVertexA))
                    {
                        rVertices.Add(tempEdges[0].VVertexA);
                        cache.Add(tempEdges[0].VVertexA, tempEdges[0].VVertexA);
                    }

                    if (!cache.ContainsKey(tempEdges[0].VVertexB))
                    {
                        rVertices.Add(tempEdges[0].VVertexB);
                        cache.Add(tempEdges[0].VVertexB, tempEdges[0].VVertexB);
                    }

                    // The walk continues from the B end of the first edge; that edge is removed so
                    // it cannot be matched again.
                    var current = tempEdges[0].VVertexB;
                    tempEdges.RemoveAt(0);
                    // 0 means the tail is being extended by appending; 1 means the head is being
                    // extended by prepending; the value is reset to 0 for each new separate chain.
                    var iteration = 0;
                    IList<IList<SimpleVector>> separateList = new List<IList<SimpleVector>>();
                    while (tempEdges.Count > 0)
                    {
                        var isChanged = false;
                        // Scans for any remaining edge that touches the current vertex at either
                        // end; the other end is the candidate next vertex.
                        for (var i = 0; i < tempEdges.Count; i++)
                        {
                            SimpleVector connector = null;
                            if (tempEdges[i].VVertexA.Equals(current))
                            {
                                connector = tempEdges[i].VVertexB;
                            }
                            else if (tempEdges[i].VVertexB.Equals(current))
                            {
                                connector = tempEdges[i].VVertexA;
                            }

                            if (connector != null)
                            {
                                // Only an unvisited vertex extends the chain; the scan restarts
                                // from index 0 after each success because of the break.
                                if (!cache.ContainsKey(connector))
                                {
                                    current = connector;
                                    if (iteration == 0)
                                    {
                                        rVertices.Add(current);
                                    }
                                    else
                                    {
                                        rVertices.Insert(0, current);
                                    }

                                    cache.Add(current, current);
                                    tempEdges.RemoveAt(i);
                                    isChanged = true;
                                    break;
                                }

                                // When the last remaining edge leads back to a visited vertex, it
                                // is the closing edge of the ring and is simply dropped, which
                                // empties the list and ends the loop.
                                if (tempEdges.Count == 1)
                                {
                                    isChanged = true;
                                    tempEdges.RemoveAt(i);
                                }
                            }
                        }

                        // No edge touched the current vertex during a whole pass, so this
                        // direction is exhausted.
                        if (!isChanged)
                        {
                            iteration++;
                            // After the first stall, the walk turns around and continues from the
                            // head, so later vertices are inserted at index 0.
                            if (iteration <= 1 && rVertices.Count != 0)
                            {
                                current = rVertices[0];
                            }
                            else
                            {
                                // After both directions stall, a single leftover edge is left
                                // unused rather than made into a chain of its own.
                                if (tempEdges.Count == 1)
                                {
                                    break;
                                }

                                // The remaining edges form a disconnected run; a new list is
                                // started from the first remaining edge and collected in
                                // separateList for the merge below.
                                rVertices = new List<SimpleVector>();
                                separateList.Add(rVertices);
                                rVertices.Add(tempEdges[0].VVertexA);
                                rVertices.Add(tempEdges[0].VVertexB);
                                current = tempEdges[0].VVertexB;
                                tempEdges.RemoveAt(0);
                                iteration = 0;
                            }
                        }
                    }

                    if (separateList.Count > 0)
                    {
                        // rVertices may now point at the last separate chain, so it is reset to
                        // the main chain before merging.
                        rVertices = results[segment];
                        while (separateList.Count > 0)
                        {
                            // Each pass picks the part whose nearer endpoint is closest to either
                            // end of the main chain. For example, a main head at (0,0) and a part
                            // start at (3,4) give dis1ToStart = 5.
                            var minDistance = double.MaxValue;
                            var minlineIndex = -1;
                            bool isConnectedFromAtStart = true, isConnectedToAtEnd = true;
                            for (var i = 0; i < separateList.Count; i++)
                            {
                                var separateVerticesPart = separateList[i];
                                var dis1ToStart = System.Math.Sqrt(System.Math.Pow(rVertices[0].X - separateVerticesPart[0].X, 2) + System.Math.Pow(rVertices[0].Y - separateVerticesPart[0].Y, 2));
                                var dis1ToEnd = System.Math.Sqrt(System.Math.Pow(rVertices[0].X - separateVerticesPart[separateVerticesPart.Count - 1].X, 2) + System.Math.Pow(rVertices[0].Y - separateVerticesPart[separateVerticesPart.Count - 1].Y, 2));
                                var dis2ToStart = System.Math.Sqrt(System.Math.Pow(rVertices[rVertices.Count - 1].X - separateVerticesPart[0].X, 2) + System.Math.Pow(rVertices[rVertices.Count - 1].Y - separateVerticesPart[0].Y, 2));
                                var dis2ToEnd = System.Math.Sqrt(System.Math.Pow(rVertices[rVertices.Count - 1].X - separateVerticesPart[separateVerticesPart.Count - 1].X, 2) + System.Math.Pow(rVertices[rVertices.Count - 1].Y - separateVerticesPart[separateVerticesPart.Count - 1].Y, 2));
                                var localMinDistance = System.Math.Min(System.Math.Min(dis1ToStart, dis1ToEnd), System.Math.Min(dis2ToEnd, dis2ToStart));
                                if (localMinDistance < minDistance)
                                {
                                    minDistance = localMinDistance;
                                    minlineIndex = i;
                                    // The two flags are computed here from distance ties; the
                                    // appending branches below reverse the part where its end is
                                    // the closer one.
                                    isConnectedFromAtStart = localMinDistance == dis1ToStart || localMinDistance == dis2ToEnd;
                                    isConnectedToAtEnd = localMinDistance == dis1ToEnd || localMinDistance == dis1ToStart;
                                }
                            }

                            // The chosen part is removed, so the outer loop ends after one pass
                            // per part.
                            var minSeparateVerticesPart = separateList[minlineIndex];
                            separateList.RemoveAt(minlineIndex);
                            // Inserting at index 0 in order reverses the part in front of the
                            // head: [p,q,r] becomes [r,q,p,head...]. Appending walks it forward or
                            // backward after the tail.
                            for (var i = 0; i < minSeparateVerticesPart.Count; i++)
                            {
                                if (isConnectedToAtEnd)
                                {
                                    if (isConnectedFromAtStart)
                                    {
                                        rVertices.Insert(0, minSeparateVerticesPart[i]);
                                    }
                                    else
                                    {
                                        rVertices.Insert(0, minSeparateVerticesPart[minSeparateVerticesPart.Count - 1 - i]);
                                    }
                                }
                                else if (isConnectedFromAtStart)
                                {
                                    rVertices.Add(minSeparateVerticesPart[minSeparateVerticesPart.Count - 1 - i]);
                                }
                                else
                                {
                                    rVertices.Add(minSeparateVerticesPart[i]);
                                }
                            }
                        }
                    }
                }
            }

            return results;
        }
    }
}
