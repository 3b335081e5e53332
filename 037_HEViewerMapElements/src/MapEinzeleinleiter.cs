namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer einen Einzeleinleiter im Viewer.
    /// </summary>
    public class MapEinzeleinleiter : MapPoint
    {
        /// <summary>
        /// Die Art des Abwassers.
        /// </summary>
        public int Abwasserart { get; set; }
        /// <summary>
        /// Die Herkunft des Abwassers.
        /// </summary>
        public int Herkunft { get; set; }
        /// <summary>
        /// Der Planungsstatus.
        /// </summary>
        public int Planungsstatus { get; set; }
    }
}
