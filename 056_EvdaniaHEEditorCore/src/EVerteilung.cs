namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Verteilungsart des Abstroms
    /// </summary>
    public enum EVerteilung
    {
        /// <summary>
        /// Outflow is split into equal parts.
        /// </summary>
        Arithmetisch = 0,
        /// <summary>
        /// Outflow is split in proportion to length.
        /// </summary>
        Laengenproportional = 1,
    }
}
