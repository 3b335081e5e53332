using System;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Bruecke zwischen der vereinfachten Live-Simulation-Sicht in der Netzansicht (nur mit einem Punkt ohne Richtung und Verfolgungslinie)
    /// und dem realen Objekt (IEvdaniaBasis-Object). Die konkrete Klasse mit der Implementierung des IEvdaniaBasis-Object kennt die 
    /// Netzansicht nicht und kann von dieser selbst auch nicht instanziert werden.
    /// </summary>
    public interface IEvdaniaNetzansichtLSLink
    {
        string Name { get; }
        /// <summary>
        /// Start node of the link. Together with ToEvdaniaNode it gives the two ends the
        /// simplified view connects, without a flow direction.
        /// </summary>
        IEvdaniaNetzansichtLSNode FromEvdaniaNode { get; }
        IEvdaniaNetzansichtLSNode ToEvdaniaNode { get; }
        bool IstRohr { get; }
        /// <summary>
        /// Compares links by the real objects behind them, since the view never creates these
        /// objects itself and cannot rely on its own instances.
        /// </summary>
        bool IsLinkEqual(IEvdaniaNetzansichtLSLink otherLink);
    }
}
