namespace HE_Viewer.MapElements
{

    public class MapStrassenablauf : MapPoint
    {

        /// <summary>
        /// Name of the manhole this gully is connected to.
        /// </summary>
        public string Anschlussschacht { get; set; }

        /// <summary>
        /// Eingangsfläche in (m²)
        /// </summary>
        public double Oberflaeche { get; set; }

        /// <summary>
        /// Schluckvermögen in (l/s)
        /// </summary>
        public double Schluckvermoegen { get; set; }
    }
}
