namespace Evdania.Viewer.Core.LaengsschnittDefinitions
{
    /// <summary>
    /// enum for which series contained in LaengsschnittDefinition to render
    /// </summary>
    internal enum LaengsschnittGanglinienTyp
    {
        /// <summary>
        /// Render both series, only the maximum series, or only the dry-weather series.
        /// </summary>
        Beide,
        
        Max,
        
        Trocken
    }
}
