namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Which elements a selection by colour marks: nodes, links, areas.
    /// </summary>
    public class NetzelementAuswahlNachFarbeTyp
    {
        public bool Knoten { get; set; }

        public bool Kante { get; set; }

        public bool Flaechen { get; set; }
    }
}
