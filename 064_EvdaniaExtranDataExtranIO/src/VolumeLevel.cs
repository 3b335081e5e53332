using System;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Modelliert eine einzelne Zeile einer Volumentabelle.
    /// </summary>
    public  class VolumeLevel
    {
        public VolumeLevel(double w)
        {
            // Math.Round defaults to banker's rounding, so 1.005 stays 1.0 and 2.125 becomes 2.12;
            // the property setter does not round later assignments.
            Wasserstand = Math.Round(w, 2);
        }

        /// <summary>
        /// Wasserstand im Stauraum.
        /// </summary>
        public double Wasserstand { get; set; }

        /// <summary>
        /// Inhalt im Stauraum absolut.
        /// </summary>
        public double Volumen { get; set; }

        /// <summary>
        /// Inhalt im Stauraum, bezogen auf Wasserstand am Knoten.
        /// </summary>
        public double NettoVolumen { get; set; }
    }
}
