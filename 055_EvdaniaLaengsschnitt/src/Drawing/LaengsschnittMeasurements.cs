namespace Evdania.Laengsschnitt.Drawing
{
    /// <summary>
    /// Container zum bequemen Zugriff auf die aktuellen Werte der relevanten Maße im Längsschnitt
    /// </summary>
    internal class LaengsschnittMeasurements
    {
        /// <summary>
        /// Höhe der Schacht-Katalougzellen
        /// </summary>
        internal double SchachtCellHeight { get; set; }

        /// <summary>
        /// Höhe der Rohr-Katalogzellen
        /// </summary>
        internal double RohrCellHeight { get; set; }

        /// <summary>
        /// Höhe des Textes der Rohr-Katalogzellen
        /// </summary>
        internal double TextHeight => this.RohrCellHeight;

        /// <summary>
        /// Höhe der Schachtnamenszeile
        /// </summary>
        internal double SchachtNameCellHeight { get; set; }
    }
}
