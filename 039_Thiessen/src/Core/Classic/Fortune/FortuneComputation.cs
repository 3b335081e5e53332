namespace Thiessen.Core.Classic.Fortune
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    /// <summary>
    /// Computes <see cref="VoronoiGraph"/> by Fortune's algorithm<br></br>
    /// <br></br>
    /// Site events are processed as normal. OnCircleEvents are processed:
    /// 1) any false events or 2) end of algorithm<br></br>
    /// <br></br>
    /// If nodes had left, right siblings at the moment of queue construction, they stay so till queue is empty<br></br>
    /// <br></br>
    /// New events appear only because of site event processing<br></br>
    /// <br></br>
    /// Most important functions:<br></br>
    /// ProcessFortuneEvents - processes nodes and events in queue to build Front and VoronoiGraph<br></br>
    /// FortuneFrontDataNode.CreateCircleEventIfActual - calculates if on circle event would ever occur and upon that puts
    /// true/false flag onto object and places it into queue<br></br>
    /// FortuneCircleEvent.Process - handles correct and incorrect CircleEvents<br></br>
    /// <br></br>
    /// <see cref="FortuneDataEvent.Process"/> for processing the initial event
    /// </summary>
    public class FortuneComputation
    {
        /// <summary>
        /// Absolute tolerance shared by every instance. It applies to Y comparisons, the
        /// circle-containment test and the equidistance check, so changing it shifts all of them at
        /// once.
        /// </summary>
        public static double PRECISION = 1E-8;
        public static int ROUNDING_PRECISION = 8;

        /// <summary>
        /// Edges start with UnknownVector at both ends and get InfiniteVector on any end that runs
        /// off to infinity.
        /// </summary>
        public static readonly FortuneVector InfiniteVector = FortuneVector.InfiniteVector;
        public static readonly FortuneVector UnknownVector = FortuneVector.UnknownVector;

        public static double Dist(double x1, double y1, double x2, double y2)
        {
            return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        }

        public static double Dist(FortuneVector vector1, FortuneVector vector2)
        {
            return Dist(vector1.X, vector1.Y, vector2.X, vector2.Y);
        }

        /// <summary>
        /// Build VoronoiGraph based on datapoints
        /// </summary>
        /// <param name="dataPoints"></param>
        /// <returns></returns>
        public VoronoiGraph ComputeVoronoiGraph(IEnumerable<FortuneVector> dataPoints)
        {
            //construction
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Only the sweep is timed. CompleteGraphComputation must run afterwards because it
            // closes the edges the sweep leaves open.
            VoronoiGraph voronoiGraph = ProcessFortuneEvents(dataPoints);
            sw.Stop();

            CompleteGraphComputation(voronoiGraph);

            return voronoiGraph;
        }

        /// <summary>
        /// Manage Fortune algorithm iterations
        ///	(0) priority queue creation with DataNodes
        ///	(1) Execute DataNode processing
        ///	(2) Cycle
        ///	(2) (0) remove event from queue
        ///	(2) (1) process event
        ///	(2) (2) check correctness if event is CircleEvent
        ///	(2) (3) update graph
        ///	(2) (4) create new circle event if exists and add it to queue
        /// </summary>
        /// <param name="dataPoints"></param>
        /// <returns></returns>
        private VoronoiGraph ProcessFortuneEvents(IEnumerable<FortuneVector> dataPoints)
        {
            //placing all vectors in order of fortune events
            BinaryPriorityQueue<FortuneEvent> dataPointsQueue = new BinaryPriorityQueue<FortuneEvent>();

            //tracking pending circle events per front node
            Dictionary<FortuneFrontDataNode, FortuneCircleEvent> createCircleEventQueue =
                new Dictionary<FortuneFrontDataNode, FortuneCircleEvent>();

            //graph
            VoronoiGraph voronoiGraph = new VoronoiGraph();

            //queue
            foreach (FortuneVector vector in dataPoints)
            {
                // Every site is queued before the sweep starts. Circle events are added only
                // inside the loop.
                dataPointsQueue.Push(new FortuneDataEvent(vector));
            }

            //tree
            FortuneFrontNode frontTreeRoot = null;

            Stopwatch sw0 = new Stopwatch();
            //EXECUTION
            while (dataPointsQueue.IsNotEmpty)
            {
                sw0.Start();
                FortuneEvent firstEvent = dataPointsQueue.Pop();
                sw0.Stop();

                if (firstEvent is FortuneCircleEvent)
                {
                    // A popped circle event leaves the map if it is still its node's entry, so its
                    // node can be scheduled again. Cancelled events stay in the heap and are dropped
                    // here instead of being removed from it.
                    FortuneCircleEvent mappedEvent;
                    if (createCircleEventQueue.TryGetValue(((FortuneCircleEvent) firstEvent).CentralNode, out mappedEvent) &&
                        ReferenceEquals(mappedEvent, firstEvent))
                        createCircleEventQueue.Remove(((FortuneCircleEvent) firstEvent).CentralNode);
                    if (false == ((FortuneCircleEvent) firstEvent).IsValid)
                        continue;
                }

                FortuneFrontDataNode[] circleEventsCheckList;
                frontTreeRoot = firstEvent.Process(frontTreeRoot, voronoiGraph, out circleEventsCheckList);

                foreach (FortuneFrontDataNode node in circleEventsCheckList)
                {
                    // Each central node has at most one live circle event. The old one is flagged
                    // invalid and skipped when it is eventually popped.
                    if (createCircleEventQueue.ContainsKey(node))
                    {
                        createCircleEventQueue[node].IsValid = false;
                        createCircleEventQueue.Remove(node);
                    }

                    // The current event's Y is the sweep position, and circle events lying before
                    // it are not created.
                    FortuneCircleEvent circleEvent = node.CreateCircleEventIfActual(firstEvent.Y);
                    if (circleEvent != null)
                    {
                        dataPointsQueue.Push(circleEvent);
                        createCircleEventQueue[node] = circleEvent;
                    }
                }

                //checking if any false edges are formed
                //tolerance can be various
                if (firstEvent is FortuneDataEvent)
                {
                    // A new site cancels every pending circle that strictly contains it by more
                    // than PRECISION. The radius is event Y minus center Y. For example, a center
                    // at (0,0) with event Y 5 has radius 5, so a site at (3,0), at distance 3,
                    // cancels it.
                    FortuneVector newSite = ((FortuneDataEvent) firstEvent).DataPoint;

                    List<FortuneFrontDataNode> pointsToRemove = new List<FortuneFrontDataNode>();
                    foreach (FortuneCircleEvent circleEvent in createCircleEventQueue.Values)
                    {
                        double distFromCircleEventCenter = Dist(newSite, circleEvent.Center);
                        double calculatedDistFromCircleCenter = circleEvent.Y - circleEvent.Center.Y;

                        if (distFromCircleEventCenter < calculatedDistFromCircleCenter &&
                            Math.Abs(distFromCircleEventCenter - calculatedDistFromCircleCenter) > PRECISION)
                        {
                            pointsToRemove.Add(circleEvent.CentralNode);

                            circleEvent.IsValid = false;
                        }
                    }

                    // Removal happens after the loop because changing the dictionary while
                    // enumerating Values throws.
                    foreach (FortuneFrontDataNode pointToRemove in pointsToRemove)
                    {
                        createCircleEventQueue.Remove(pointToRemove);
                    }
                }
            }
            //End WHILE loop execution

            //DATA AND FRONT TREE CLEANUP
            FortuneFrontNode.CleanUpTree(frontTreeRoot);

            return voronoiGraph;
        }

        /// <summary>
        /// After Fortune algorithm is finished we need to
        /// 1) close unfinished edges with the infinite vertex
        /// 2) remove degenerate edges whose ends coincide
        /// </summary>
        /// <param name="voronoiGraph"></param>
        private static void CompleteGraphComputation(VoronoiGraph voronoiGraph)
        {
            //(1)
            foreach (FortuneVoronoiEdge edge in voronoiGraph.Edges)
            {
                // Only edges still lacking a second end get the infinite vertex.
                if (false == edge.IsDone && edge.ToVertex == UnknownVector)
                {
                    edge.AddVertex(InfiniteVector);
                    //need this to correct missed left<->right
                    if (Math.Abs(edge.LeftData.Y - edge.RightData.Y) < PRECISION && edge.LeftData.X < edge.RightData.X)
                    {
                        FortuneVector temp = edge.LeftData;
                        edge.LeftData = edge.RightData;
                        edge.RightData = temp;
                    }
                }
            }


            //(2)
            List<FortuneVoronoiEdge> edgesTorRemove = new List<FortuneVoronoiEdge>();
            foreach (FortuneVoronoiEdge edge in voronoiGraph.Edges)
            {
                // A finite edge whose ends are equal within TOLERANCE is degenerate. It is
                // collected here and removed after the loop, because Edges cannot change while it
                // is enumerated.
                if (false == edge.IsPartlyInfinite && edge.FromVertex.Equals(edge.ToVertex))
                {
                    edgesTorRemove.Add(edge);

                    foreach (FortuneVoronoiEdge otherEdge in voronoiGraph.Edges)
                    {
                        // Every end within tolerance of the collapsed vertex is rebound to that
                        // same instance, so neighbouring edges still meet at one shared object.
                        if (otherEdge.FromVertex.Equals(edge.FromVertex))
                        {
                            otherEdge.FromVertex = edge.FromVertex;
                        }

                        if (otherEdge.ToVertex.Equals(edge.FromVertex))
                        {
                            otherEdge.ToVertex = edge.FromVertex;
                        }
                    }
                }
            }

            foreach (FortuneVoronoiEdge edge in edgesTorRemove)
            {
                voronoiGraph.RemoveEdge(edge);
            }
        }
    }

    /// <summary>
    /// Serializable hash set
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    public sealed class FortuneHashSet<T> : HashSet<T>
    {
    }
}
