using System.Collections.Generic;
using System.Windows.Forms;

namespace Evdania.Gui.Forms
{
    /// <summary>
    /// Takes edges as a list of strings, the same shape GetSelectionForAdjacentEdges receives.
    /// </summary>
    public interface INetzansichtULF
    {
        /// <summary>
        /// Sucht die Knoten und in der Netzansicht an und zoomt den minimalen Ausschnitt davon.
        /// </summary>
        void ZoomToKanten(List<string> selectedEdges);
    }
}
