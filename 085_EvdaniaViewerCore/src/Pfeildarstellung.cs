namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Ermittlung der Pfeildarstellung.
    /// </summary>
    public class Pfeildarstellung
    {
        #region fileds
        /// <summary>
        /// Länge des Pfeils.
        /// </summary>
        protected float _ArrowLengthStandard;
        /// <summary>
        /// Länge des Pfeilschaftes.
        /// </summary>
        protected float _ArrowShaftLengthStandard;
        /// <summary>
        /// Breite des Pfeils.
        /// </summary>
        protected float _ArrowWidthStandard;
        /// <summary>
        /// Länge des Pfeils großmaßstäbige.
        /// </summary>
        protected float _ArrowLengthHighDocScale;
        /// <summary>
        /// Länge des Pfeilschaftes großmaßstäbige.
        /// </summary>
        protected float _ArrowShaftLengthHighDocScale;
        /// <summary>
        /// Breite des Pfeils großmaßstäbige.
        /// </summary>
        protected float _ArrowWidthHighDocScale;
        #endregion fileds

        #region properties
        /// <inheritdoc />
        public float ArrowLengthStandard
        {
            // Each value has a Standard and a HighDocScale variant. The fields are protected with
            // getters only, so only this class or a derived class can set them. Without that they
            // stay 0.
            get { return _ArrowLengthStandard; }
        }

        /// <inheritdoc />
        public float ArrowShaftLengthStandard
        {
            get { return _ArrowShaftLengthStandard; }
        }

        /// <inheritdoc />
        public float ArrowWidthStandard
        {
            get { return _ArrowWidthStandard; }
        }

        /// <inheritdoc />
        public float ArrowLengthHighDocScale
        {
            get { return _ArrowLengthHighDocScale; }
        }

        /// <inheritdoc />
        public float ArrowShaftLengthHighDocScale
        {
            get { return _ArrowShaftLengthHighDocScale; }
        }

        /// <inheritdoc />
        public float ArrowWidthHighDocScale
        {
            get { return _ArrowWidthHighDocScale; }
        }
        #endregion properties
    }
}
