using System.Collections.Generic;
using System.Drawing;

namespace Evdania.Gui.Controls
{
    public interface INetzelementAuswahlNachFarbe : INetzelementAuswahlNachFarbe0
    {
        /// <summary>
        /// Markiert alle Knoten oder Kanten in der Netzansicht die die angegebene Farbe haben.
        /// Dabei werden alle vorherigen Markierungen entfernt.
        /// </summary>
        /// <param name="typ">Typ der markiert werden soll</param>
        /// <param name="colors">Liste der eingefärbten Elemente die auswählt werden soll</param>
        void SetElementauswahlNachFarbe(NetzelementAuswahlNachFarbeTyp typ, List<Color> colors);

        /// <summary>
        /// Colours in use on links, nodes and areas, offered for selection by colour.
        /// </summary>
        List<Color> ListeFarbenKanten { get; }
        List<Color> ListeFarbenKnoten { get; }
        List<Color> ListeFarbenFlaechen { get; }
    }

    /// <summary>
    /// Base for both colour selection interfaces; only lets the current form be set.
    /// </summary>
    public interface INetzelementAuswahlNachFarbe0
    {
        System.Windows.Forms.Form CurrentForm { set; } 
    }

    /// <summary>
    /// Variant of selection by colour that works with colour indices instead of colour values.
    /// </summary>
    public interface INetzelementAuswahlNachFarbeIndexColor : INetzelementAuswahlNachFarbe0
    {
        /// <summary>
        /// Markiert alle Knoten oder Kanten in der Netzansicht die die angegebene Farbe haben.
        /// Dabei werden alle vorherigen Markierungen entfernt.
        /// </summary>
        /// <param name="typ">Typ der markiert werden soll</param>
        /// <param name="colors">Liste der eingefärbten Elemente die auswählt werden soll</param>
        void SetElementauswahlNachFarbe(NetzelementAuswahlNachFarbeTyp typ, List<int> colors);

        /// <summary>
        /// Colour index to colour, per element kind.
        /// </summary>
        Dictionary<int, Color> DictFarbenKanten { get; }
        Dictionary<int, Color> DictFarbenKnoten { get; }
        Dictionary<int, Color> DictFarbenFlaechen { get; }
    }
}
