using System.ComponentModel;

namespace C1.Chart
{
    /// <summary>
    /// Represents the financial item.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class FinItem
    {
        /// <summary>
        /// Gets or sets the value of x coordinate from item.
        /// </summary>
        public double X { get; set; }
        /// <summary>
        /// Gets or sets the value of open from item.
        /// </summary>
        public double Open { get; set; }
        /// <summary>
        /// Gets or sets the value of close from item.
        /// </summary>
        public double Close { get; set; }
        /// <summary>
        /// Gets or sets the value of high from item.
        /// </summary>
        public double High { get; set; }
        /// <summary>
        /// Gets or sets the value of low from item.
        /// </summary>
        public double Low { get; set; }
    }
}
