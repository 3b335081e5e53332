using System;
using System.Collections.Generic;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Bruecke zwischen der vereinfachten Live-Simulation-Sicht in der Netzansicht (nur mit einem Punkt ohne Richtung und Verfolgungslinie)
    /// und dem realen Objekt ((NodeEvdania-Object). Die konkrete Klasse mit der Implementierung des NODEITWH-Object kennt die 
    /// Netzansicht nicht und kann von dieser selbst auch nicht instanziert werden.
    /// </summary>
    public interface IEvdaniaNetzansichtLSNode
    {
        string Name { get; }
        /// <summary>
        /// Links attached to this node, so the view can walk the network from node to link.
        /// </summary>
        List<IEvdaniaNetzansichtLSLink> ListIthwLinks { get; }
        /// <summary>
        /// Compares nodes by the real objects behind them rather than by reference.
        /// </summary>
        bool IsNodeEqual(IEvdaniaNetzansichtLSNode otherNode);
    }
}
