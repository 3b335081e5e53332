/*
 * Finds the chain of pipes between two manholes with Dijkstra's algorithm over the whole project
 * network. FindPath rebuilds the graph from the project data on each call: one node per manhole
 * and one edge per pipe. A reverse copy is then added for each edge, so paths ignore flow
 * direction. Every edge has distance 1, so the result has the fewest pipes. The node path is
 * turned back into pipes by looking up the edge between each pair of consecutive nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;

namespace Evdania.Gips
{
	internal class Pathfinder
	{
		#region FIELDS

		private readonly GipsProject _projekt;
		private Dictionary<string, DijkstraNode> _dictNodes;
		private List<DijkstraNode> _nodes;
		private List<DijkstraEdge> _edges;
		private DijkstraNode nodeStart;
		private DijkstraNode nodeEnd;

		#endregion

		#region METHODS

		public Pathfinder(GipsProject projekt)
		{
			_projekt = projekt;
		}

		public List<KanteDO> FindPath(KnotenDO start, KnotenDO end)
		{
			InitNodes();
			InitEdges();
			MakeEdgesBidir();

			// Throws KeyNotFoundException if a manhole name is not in the current project data.
			nodeStart = _dictNodes[start.Name];
			nodeEnd = _dictNodes[end.Name];

			// A new Dijkstra is needed per call, because CalcDistance consumes its Basis list.
			Dijkstra dijkstra = new Dijkstra(_edges, _nodes);
			dijkstra.CalcDistance(nodeStart);
			List<DijkstraNode> path = dijkstra.GetPathTo(nodeEnd);


			// If end is unreachable, or is the same node as start, the path holds one node and the
			// result is an empty list.
			return ConvertNodeToKantenPath(path).ToList();
		}

		private IEnumerable<KanteDO> ConvertNodeToKantenPath(List<DijkstraNode> pathViaNodes)
		{
			var kanten = new List<KanteDO>();

			for (int i = 1; i < pathViaNodes.Count; i++)
			{
				DijkstraNode lastNode = pathViaNodes.ElementAt(i - 1);
				DijkstraNode currentNode = pathViaNodes.ElementAt(i);
				// Either direction is matched. The reverse copy carries the same name, so both
				// resolve to the same pipe.
				DijkstraEdge edge = _edges.First(e => (e.Origin == lastNode && e.Destination == currentNode) || (e.Origin == currentNode && e.Destination == lastNode));
				kanten.Add(_projekt.Daten.GetByName<KanteDO>(edge.Name));
			}

			return kanten;
		}

		private void InitNodes()
		{
			LinkedList<KnotenDO> knoten = _projekt.Daten.GetLinkedList<KnotenDO>();
			_nodes = new List<DijkstraNode>();
			_dictNodes = new Dictionary<string, DijkstraNode>();
			foreach (KnotenDO nodeDO in knoten)
			{
				// Duplicate manhole names make Dictionary.Add throw.
				_dictNodes.Add(nodeDO.Name, new DijkstraNode(nodeDO.Name));
				_nodes.Add(_dictNodes[nodeDO.Name]);
			}
		}

		private void InitEdges()
		{
			LinkedList<KanteDO> kanten = _projekt.Daten.GetLinkedList<KanteDO>();
			_edges = new List<DijkstraEdge>();
			foreach (KanteDO kanteDO in kanten)
			{
				try
				{
					// The indexers throw if a pipe lacks an upper or lower manhole reference, or
					// if that manhole is not a known node.
					_edges.Add(new DijkstraEdge(kanteDO.Name, _dictNodes[kanteDO.SchachtObenRef.Name], _dictNodes[kanteDO.SchachtUntenRef.Name]));
				}
				catch (Exception)
				{
					// A failing pipe is logged and left out, so the search can only route around
					// it.
					Evdania.IO.Logger.Log.Message(string.Format("Beim Initialisieren der Haltung {0} für die Pfadermittlung ist ein Fehler aufgetreten. Fehlt Schacht oben / unten?", kanteDO.Name));
				}
			}
		}

		private void MakeEdgesBidir()
		{
			// Reverse edges keep the original name and distance, so a pipe can be walked either
			// way.
			List<DijkstraEdge> edgesCopy = _edges.Select(e => new DijkstraEdge(e.Name, e.Destination, e.Origin)).ToList();
			_edges.AddRange(edgesCopy);
		}

		#endregion
	}

	internal class DijkstraNode
	{
		public DijkstraNode(string name)
		{
			_name = name;
		}

		private string _name;

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
	}

	internal class DijkstraEdge
	{
		#region METHODS

		public string Name
		{
			get;
			set;
		}

		public DijkstraNode Origin
		{
			get;
			set;
		}

		public DijkstraNode Destination
		{
			get;
			set;
		}

		public double Distance
		{
			get;
			set;
		}

		/// <summary>
		/// The default distance of 1 makes path length a hop count, e.g. the chain A-B-C gives Dist
		/// C = 2.
		/// </summary>
		public DijkstraEdge(string name, DijkstraNode origin, DijkstraNode destination, double distance = 1)
		{
			Name = name;
			Origin = origin;
			Destination = destination;
			Distance = distance;
		}
	}

	#endregion

	internal class Dijkstra
	{
		#region PROPERTIES

		public List<DijkstraNode> DijkstraNodes
		{
			get;
			set;
		}

		public List<DijkstraEdge> Edges
		{
			get;
			set;
		}

		/// <summary>
		/// Basis holds the nodes not yet settled. CalcDistance removes one node per round until the
		/// list is empty.
		/// </summary>
		public List<DijkstraNode> Basis
		{
			get;
			set;
		}

		public Dictionary<string, double> Dist
		{
			get;
			set;
		}

		/// <summary>
		/// Previous holds each node's predecessor on the shortest path. The start node and
		/// unreachable nodes keep null.
		/// </summary>
		public Dictionary<string, DijkstraNode> Previous
		{
			get;
			set;
		}

		#endregion

		public Dijkstra(List<DijkstraEdge> edges, List<DijkstraNode> dijkstraNodes)
		{
			Edges = edges;
			DijkstraNodes = dijkstraNodes;
			Basis = new List<DijkstraNode>();
			Dist = new Dictionary<string, double>();
			Previous = new Dictionary<string, DijkstraNode>();

			foreach (DijkstraNode Node in dijkstraNodes)
			{
				Previous.Add(Node.Name, null);  //Null = Undefinert
				Basis.Add(Node); //Alle Nodes müssen zur Ausgangsbasis hinzugefügt werden
				Dist.Add(Node.Name, double.MaxValue);
			}
		}

		public void CalcDistance(DijkstraNode start)
		{
			Dist[start.Name] = 0;
			while (Basis.Count > 0)
			{
				// Because the comparison is strict, a node still at double.MaxValue is never
				// picked. A null result means that only unreachable nodes remain, and the loop
				// ends.
				DijkstraNode nearestNode = GetNearestNode();
				if (nearestNode == null)
				{
					Basis.Clear();
				}
				else
				{
					foreach (DijkstraNode neighbor in GetNeighbors(nearestNode))
					{
						double dist = Dist[nearestNode.Name] + GetDistanceBetween(nearestNode, neighbor);
						if (dist < Dist[neighbor.Name])
						{
							Dist[neighbor.Name] = dist;
							Previous[neighbor.Name] = nearestNode;
						}
					}
					Basis.Remove(nearestNode);  //Knoten von der QUeue entfernen
				}
			}
		}

		/// <summary>
		/// Walks Previous back from the target to a node with no predecessor, inserting at the
		/// front, so the list runs from start to target.
		/// </summary>
		public List<DijkstraNode> GetPathTo(DijkstraNode d)
		{
			List<DijkstraNode> nodeStack = new List<DijkstraNode>();
			nodeStack.Insert(0, d);
			while (Previous[d.Name] != null)
			{
				d = Previous[d.Name];
				nodeStack.Insert(0, d);
			}

			return nodeStack;
		}

		public DijkstraNode GetNearestNode()
		{
			var minDistance = double.MaxValue;
			DijkstraNode minDistNode = null;
			foreach (var v in Basis)
			{
				if (Dist[v.Name] < minDistance)
				{
					minDistance = Dist[v.Name];
					minDistNode = v;
				}
			}
			return minDistNode;
		}

		/// <summary>
		/// Returns the destinations of every edge that leaves n. Reverse copies make these all
		/// nodes adjacent to n.
		/// </summary>
		public List<DijkstraNode> GetNeighbors(DijkstraNode n)
		{
			return Edges.Where(e => e.Origin.Equals(n) && Basis.Contains(n)).Select(e => e.Destination).ToList();
		}

		public double GetDistanceBetween(DijkstraNode o, DijkstraNode d)
		{
			// If several edges connect the two nodes, the first one's distance is used. If there
			// is no edge, the result is 0.
			return Edges.Where(e => e.Origin.Equals(o) && e.Destination.Equals(d)).Select(e => e.Distance).FirstOrDefault();
		}
	}

}
