namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Aufzaehlung für die Typen von Netzelementen.
    /// </summary>
    public enum ENetzelementtyp
    {
        /// <summary>
        /// Knoten
        /// </summary>
        Knoten,
        /// <summary>
        /// Kante
        /// </summary>
        Kante,
        /// <summary>
        /// Knoten und Kante
        /// </summary>
        KnotenUndKante,
    }
}
