namespace C1.Chart
{
    /// <summary>
    /// Contains the value of the height or width of a <see cref="Grid"/> row or column, as well as the interpretation of the value.
    /// </summary>
    public class GridLength
    {
        private double _val;
        private GridUnitType _type;
        /// <summary>
        /// Shared instance; Auto ignores the passed value, so its Value is 0.
        /// </summary>
        private static readonly GridLength _auto = new GridLength(1, GridUnitType.Auto);

        /// <summary>
        /// Initializes a new instance of the <see cref="GridLength"/> class, specifying
        /// the height or width as a pixel value.
        /// </summary>
        /// <param name="pixels">The height or width, in pixel units.</param>
        public GridLength(double pixels) : this(pixels, GridUnitType.Pixel) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="GridLength"/> class, specifying
        /// the height or width value, and the unit type of the value.
        /// </summary>
        /// <param name="value">The value of the height or width.</param>
        /// <param name="unit">The unit type of the value.</param>
        public GridLength(double value, GridUnitType unit)
        {
            // Auto lengths always store 0, whatever value is passed, so Value never reports a size
            // for them.
            _val = unit == GridUnitType.Auto ? 0 : value;
            _type = unit;
        }
        /// <summary>
        /// Gets the value of the height or width. The value
        /// is 0 when the <see cref="UnitType"/> is <see cref="GridUnitType"/>.<c>Auto</c>.
        /// </summary>
        public double Value
        {
            get { return _val; }
        }
        /// <summary>
        /// Gets the unit type that the height or width value represents.        
        /// </summary>
        public GridUnitType UnitType
        {
            get { return _type; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="UnitType"/> value is Star.
        /// </summary>
        public bool IsStar
        {
            get { return _type == GridUnitType.Star; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="UnitType"/> value is Absolute.
        /// </summary>
        public bool IsAbsolute
        {
            // Pixel lengths are the ones reported as absolute.
            get { return _type == GridUnitType.Pixel; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="UnitType"/> value is Auto.
        /// </summary>
        public bool IsAuto
        {
            get { return _type == GridUnitType.Auto; }
        }
        /// <summary>
        /// Gets a <see cref="GridLength"/> instance that represents a row or column with
        /// a height or width that is automatically calculated, based on the content of the
        /// row or column.
        /// </summary>
        public static GridLength Auto
        {
            get { return _auto; }
        }
    }

}
