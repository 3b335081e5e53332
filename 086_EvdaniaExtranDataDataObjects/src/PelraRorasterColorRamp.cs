using System.Collections.Generic;
using System.Drawing;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Regenbogenskala der Regenraster: Farbe je Anteil 0 bis 1 des Wertebereichs, nach
    /// aufsteigendem Schlüssel (blau für kleine, rot für große Werte).
    /// </summary>
    public static class PelraRorasterColorRamp
    {
        public static readonly Dictionary<double, Color> ColorRamp = new Dictionary<double, Color>
        {
            { 0.0, Color.Blue },
            { 0.2, Color.Cyan },
            { 0.4, Color.Lime },
            { 0.6, Color.Yellow },
            { 0.8, Color.Orange },
            { 1.0, Color.Red }
        };
    }
}
