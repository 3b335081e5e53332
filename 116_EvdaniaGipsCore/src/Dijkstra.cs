using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Gips.Core;

// ReSharper disable once InconsistentNaming
internal class DijkstraEdge
{
    public string Name { get; set; }
    public DijkstraNode Origin { get; set; }

    public DijkstraNode Destination { get; set; }

    /// <summary>
    /// The default of 1.0 makes every pipe count equally, so the shortest path is the one with the
    /// fewest pipes, not the shortest length.
    /// </summary>
    public double Distance { get; set; }

    /// <summary>
    /// Repräsentiert eine Kante, für die der Dijkstra Algorithmus die kürzeste Distanz finden soll.
    /// </summary>
    /// <param name="name"></param>
    /// <param name="origin"></param>
    /// <param name="destination"></param>
    /// <param name="distance"></param>
    public DijkstraEdge(string name, DijkstraNode origin, DijkstraNode destination, double distance = 1.0)
    {
        Name = name;
        Origin = origin;
        Destination = destination;
        Distance = distance;
    }
}

/// <summary>
/// Nach https://de.wikipedia.org/wiki/Dijkstra-Algorithmus
/// </summary>
// ReSharper disable once InconsistentNaming
internal class Dijkstra
{
    public List<DijkstraNode> DijkstraNodes { get; set; }

    public List<DijkstraEdge> Edges { get; set; }

    /// <summary>
    /// Nodes not yet settled. Every node starts here and is removed once it has been processed.
    /// </summary>
    public List<DijkstraNode> Basis { get; set; }

    public Dictionary<string, double> Dist { get; set; }

    public Dictionary<string, DijkstraNode> Previous { get; set; }

    /// <summary>
    /// Der Dijkstra Algorithmus zur Kürzesten-Wege-Suche.
    /// </summary>
    /// <param name="edges"></param>
    /// <param name="dijkstraNodes"></param>
    public Dijkstra(List<DijkstraEdge> edges, List<DijkstraNode> dijkstraNodes)
    {
        Edges = edges;
        DijkstraNodes = dijkstraNodes;
        Basis = new List<DijkstraNode>();
        Dist = new Dictionary<string, double>();
        Previous = new Dictionary<string, DijkstraNode>();
        // Initialisierung
        foreach (var k in dijkstraNodes)
        {
            Previous.Add(k.Name, null);
            Basis.Add(k);
            // Double.MaxValue marks a node as not reached. GetNearestNode never picks a node at
            // that value.
            Dist.Add(k.Name, Double.MaxValue);
        }
    }

    /// <summary>
    /// Berechnung der minimalen Distanz von dem start-Node zu allen weiteren Nodes im Graph.
    /// </summary>
    /// <param name="start"></param>
    public void CalcDistance(DijkstraNode start)
    {
        Dist[start.Name] = 0;
        //Solange es noch unfertige Knoten gibt
        while (Basis.Count > 0)
        {
            //Nimm den noch nicht abgewickelten Knoten mit der kürzesten Entfernung
            var nN = GetNearestNode();
            // Only unreachable nodes remain, so the search stops early.
            if (nN == null)
            {
                Basis.Clear();
                continue;
            }

            //Wickele alle Nachbarn von U (selbst) für alle zum nächsten Knoten U verbundenen Kanten ab
            foreach (var v in GetNeighbors(nN))
            {
                // Relaxation. For example, with Dist[u] = 2 and an edge of 1.0, a neighbour at
                // MaxValue gets 3.
                var alt = Dist[nN.Name] + GetDistanceBetween(nN, v);

                if (alt < Dist[v.Name])
                {
                    Dist[v.Name] = alt;
                    Previous[v.Name] = nN;
                }
            }

            //Markiere U als bereits abgewickelt
            Basis.Remove(nN);
        }
    }

    /// <summary>
    /// Liefert den Weg über die noch enthaltenen Nodes, bis zur End-Node (vom start-Startnode - aus CalcDistance() -, bis Ziel d.h. Übergabeparam Node".
    /// </summary>
    /// <param name="d"></param>
    /// <returns></returns>
    public List<DijkstraNode> GetPathTo(DijkstraNode d)
    {
        var pathTo = new List<DijkstraNode>();
        //Den Weg in die Liste an Nodes schreiben, zuletzt start als der erste Node.
        pathTo.Insert(0, d);
        // Only the start node and unreachable nodes have a null predecessor, so the walk ends at
        // the start.
        while (Previous[d.Name] != null)
        {
            d = Previous[d.Name];
            pathTo.Insert(0, d);
        }

        return pathTo;
    }

    /// <summary>
    /// Liefert aus der Basis, der aktuell enthaltenen Nodes, die Nächste auf Suche.
    /// </summary>
    /// <returns></returns>
    public DijkstraNode GetNearestNode()
    {
        // The comparison is strict, so ties go to the earlier node in Basis and nodes at MaxValue
        // are never returned.
        var shortest = Double.MaxValue;
        DijkstraNode nearestNode = null;

        foreach (var dijkstraNode in Basis)
        {
            if (Dist[dijkstraNode.Name] < shortest)
            {
                shortest = Dist[dijkstraNode.Name];
                nearestNode = dijkstraNode;
            }
        }

        return nearestNode;
    }

    /// <summary>
    /// Liefert die Nodes, die über eine Kante mit der gewünschten Node verbunden sind.
    /// </summary>
    /// <param name="n"></param>
    /// <returns></returns>
    public List<DijkstraNode> GetNeighbors(DijkstraNode n)
    {
        // The Basis check tests n itself, not the neighbour, so settled neighbours are still
        // returned. This is harmless because their distance cannot get smaller.
        return Edges.Where(e => e.Origin.Equals(n) && Basis.Contains(n)).Select(e => e.Destination).ToList();
    }

    /// <summary>
    /// Liefert die Länge der Verbindungskante zwischen 2 verbundenen(!) Nodes
    /// </summary>
    /// <param name="o"></param>
    /// <param name="d"></param>
    /// <returns></returns>
    public double GetDistanceBetween(DijkstraNode o, DijkstraNode d)
    {
        // Returns 0 when no edge exists, which is why the nodes must be connected.
        return Edges.Where(e => e.Origin.Equals(o) && e.Destination.Equals(d))
            .Select(e => e.Distance).FirstOrDefault();
    }
}
