using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;

namespace Evdania.Gips.Core;

// ReSharper disable once InconsistentNaming
internal class Pathfinder
{
    private readonly ExtranSystem _extranSystem;
    /// <summary>
    /// Maps node names to graph nodes. Edges are resolved through it, so node names must be unique.
    /// </summary>
    private Dictionary<string, DijkstraNode> _dictNodes;
    private List<DijkstraNode> _nodes;
    private List<DijkstraEdge> _edges;
    private DijkstraNode nodeStart, nodeEnd;

    public Pathfinder(ExtranSystem extranSystem)
    {
        _extranSystem = extranSystem;
    }

    /// <summary>
    /// Liefert den kürzesten Pfad von start bis end.
    /// </summary>
    /// <param name="start"></param>
    /// <param name="end"></param>
    /// <returns></returns>
    public List<KanteDO> FindPath(KnotenDO start, KnotenDO end)
    {
        // Order matters: edges look up nodes by name, and reversing needs the complete edge list.
        InitNodes();
        InitEdges();
        MakeEdgesBidir();

        // Throws KeyNotFoundException if the start or end name is not a node of the system.
        nodeStart = _dictNodes[start.Name];
        nodeEnd = _dictNodes[end.Name];
        var dijkstraAlgorithmus = new Dijkstra(_edges, _nodes);

        dijkstraAlgorithmus.CalcDistance(nodeStart);

        // If the end is unreachable, Previous has no entry for it and the path holds only nodeEnd,
        // which gives an empty edge list.
        var pathViaNodes = dijkstraAlgorithmus.GetPathTo(nodeEnd);
        var pathInKanten = ConvertNodeToKantenPath(pathViaNodes);
        return pathInKanten.ToList();
    }

    /// <summary>
    /// Nimmt die Liste an Dijkstra Nodes, die den gefundenen kürzesten Weg enthalten.
    /// Liefert eine Liste der Kanten, die diesen Weg ergeben in der Reihenfolge von Nodes.
    /// </summary>
    /// <param name="pathViaNodes"></param>
    /// <returns></returns>
    private IEnumerable<KanteDO> ConvertNodeToKantenPath(List<DijkstraNode> pathViaNodes)
    {
        var pathInKanten = new List<KanteDO>();
        // For n nodes this yields n-1 edges. Either direction matches because the edge list holds
        // both orientations.
        for (var i = 1; i < pathViaNodes.Count; i++)
        {
            DijkstraNode lastNode = pathViaNodes.ElementAt(i - 1);
            DijkstraNode currentNode = pathViaNodes.ElementAt(i);
            // If two pipes join the same manholes, the first one in the list wins.
            DijkstraEdge connectingEdge = _edges.First(e => (e.Origin == lastNode && e.Destination == currentNode) ||
                                                            (e.Origin == currentNode && e.Destination == lastNode));
            pathInKanten.Add(_extranSystem.GetByName<KanteDO>(connectingEdge.Name));
        }

        return pathInKanten;
    }

    /// <summary>
    /// Legt die verwendeten Instanzen des Dijkstra Algorithmus innerhalb des Pathfinders für Knoten an.
    /// </summary>
    private void InitNodes()
    {
        var linkedNodes = _extranSystem.GetLinkedList<KnotenDO>();
        _nodes = new List<DijkstraNode>();
        _dictNodes = new Dictionary<string, DijkstraNode>();
        foreach (var node in linkedNodes)
        {
            // A duplicate node name throws here from Dictionary.Add.
            _dictNodes.Add(node.Name, new DijkstraNode(node.Name));
            _nodes.Add(_dictNodes[node.Name]);
        }
    }

    /// <summary>
    /// Leitet die verwendeten Instanzen des Dijkstra Algorithmus innerhalb des Pathfinders für Kanten ab und erstellt diese.
    /// </summary>
    private void InitEdges()
    {
        var edgeLinkedList = _extranSystem.GetLinkedList<KanteDO>();
        _edges = new List<DijkstraEdge>();
        foreach (var kante in edgeLinkedList)
        {
            // A pipe whose upper or lower manhole reference is null, or not in the node
            // dictionary, is logged and left out of the graph instead of aborting.
            try
            {
                _edges.Add(new DijkstraEdge(
                    kante.Name,
                    _dictNodes[kante.SchachtObenRef.Name],
                    _dictNodes[kante.SchachtUntenRef.Name]
                ));
            }
            catch (Exception)
            {
                Log.Message($"Beim Initialisieren der Haltung {kante.Name} für die Pfadermittlung ist ein Fehler aufgetreten. Fehlt Schacht oben / unten?");
            }
        }
    }

    /// <summary>
    /// Dupliziert die Kanten in umgekehrte Richtung.
    /// </summary>
    private void MakeEdgesBidir()
    {
        // Reversed copies keep the pipe name, so a path can run against the flow direction and
        // still map back to the same pipe.
        var reversedEdges = _edges.Select(e => new DijkstraEdge(e.Name, e.Destination, e.Origin)).ToList();
        _edges.AddRange(reversedEdges);
    }
}
