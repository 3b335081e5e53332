namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary> Hilfsklasse für die Zu- und Abflussvolumina eines Straßenablaufs </summary>
    public class StrassenablaufResultValues
    {
        /// <summary>
        /// Volume flowing into the road inlet.
        /// </summary>
        public double DirectInflowVolume { get; set; }

        /// <summary>
        /// Volume flowing out of the road inlet.
        /// </summary>
        public double DirectOutflowVolume { get; set; }
    }
}
