using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// Beschreibt eine Koordinate.
    /// </summary>
    public class Koordinate 
    {
        #region Eigenschaften
        /// <summary>
        /// Gibt die X- Koordinate zurück oder legt diese fest.
        /// </summary>
        public double X
        {
            // Not nullable, unlike the IPunctualGeometryHec coordinates, so an unset point is (0,
            // 0).
            get;
            set;
        }

        /// <summary>
        /// Gibt die Y- Koordinate zurück oder legt diese fest.
        /// </summary>
        public double Y
        {
            get;
            set;
        }
        #endregion

        #region Konstruktor
        /// <summary>
        /// XmlSerializer needs this parameterless constructor. It leaves X and Y at 0.
        /// </summary>
        public Koordinate()
        {}
        /// <summary>
        /// Erzeugt eine neue Instanz der Klasse <see cref="Koordinate"/>.
        /// </summary>
        /// <param name="x">Die X Koordinate.</param>
        /// <param name="y">Die Y Koordinate.</param>
        public Koordinate(double x, double y)
        {
            X = x;
            Y = y;
        }
        #endregion
    }
}
