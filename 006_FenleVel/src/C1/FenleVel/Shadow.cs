using System.Drawing;

namespace C1.FenleVel
{
    /// <summary>
    /// Describes shadow of text.
    /// </summary>
    public struct Shadow : IShadow
    {
        /// <summary>
        /// This is a mutable struct: copies made by assignment or by passing it by value are
        /// independent, so setting a property on a copy leaves the original unchanged.
        /// </summary>
        private float _transparency;
        private float _size;
        private Unit _distance;
        private float _angle;
        private Color _color;
        /// <summary>
        /// Each Expr string is stored alongside its literal value and left unparsed here; null
        /// means no expression is set.
        /// </summary>
        private string _transparencyExpr;
        private string _sizeExpr;
        private string _distanceExpr;
        private string _angleExpr;
        private string _colorExpr;
        /// <summary>
        /// Creates new instance of the <see cref="Shadow"/> with specified transparency, 
        /// size, distance, angle and color.
        /// </summary>
        /// <param name="transparency">Transparency of the shadow.</param>
        /// <param name="size">Size of the shadow.</param>
        /// <param name="distance">Distance of the shadow.</param>
        /// <param name="angle">Angle of the shadow.</param>
        /// <param name="color">Color of the shadow.</param>
        public Shadow(float transparency, float size, Unit distance, float angle, Color color)
        {
            _transparency = transparency;
            _size = size;
            _distance = distance;
            _angle = angle;
            _color = color;
            // A struct constructor must assign every field, so each expression is cleared to null
            // explicitly.
            _transparencyExpr = null;
            _sizeExpr = null;
            _distanceExpr = null;
            _angleExpr = null;
            _colorExpr = null;
        }
        #region IShadow Members
        /// <summary>
        /// Transparency of the shadow.
        /// </summary>
        public float Transparency
        {
            get
            {
                return _transparency;
            }
            set
            {
                _transparency = value;
            }
        }
        /// <summary>
        /// Size of the shadow.
        /// </summary>
        public float Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
            }
        }
        /// <summary>
        /// Distance of the shadow.
        /// </summary>
        public Unit Distance
        {
            get
            {
                return _distance;
            }
            set
            {
                _distance = value;
            }
        }
        /// <summary>
        /// Angle of the shadow.
        /// </summary>
        public float Angle
        {
            get
            {
                return _angle;
            }
            set
            {
                _angle = value;
            }
        }
        /// <summary>
        /// Color of the shadow.
        /// </summary>
        public Color Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }
        /// <summary>
        /// Expression of the shadow's transparency.
        /// </summary>
        public string TransparencyExpr
        {
            get
            {
                return _transparencyExpr;
            }
            set
            {
                _transparencyExpr = value;
            }
        }
        /// <summary>
        /// Expression of the shadow's size.
        /// </summary>
        public string SizeExpr
        {
            get
            {
                return _sizeExpr;
            }
            set
            {
                _sizeExpr = value;
            }
        }
        /// <summary>
        /// Expression of the shadow's distance.
        /// </summary>
        public string DistanceExpr
        {
            get
            {
                return _distanceExpr;
            }
            set
            {
                _distanceExpr = value;
            }
        }
        /// <summary>
        /// Expression of the shadow's angle.
        /// </summary>
        public string AngleExpr
        {
            get
            {
                return _angleExpr;
            }
            set
            {
                _angleExpr = value;
            }
        }
        /// <summary>
        /// Expression of the shadow's color.
        /// </summary>
        public string ColorExpr
        {
            get
            {
                return _colorExpr;
            }
            set
            {
                _colorExpr = value;
            }
        }
        #endregion
        #region IShadow Wrappered Members

        /// <summary>
        /// Reset methods do nothing here, because a struct has no unset state to return to; every
        /// value is always present.
        /// </summary>
        void IShadow.ResetAll()
        {
        }

        void IShadow.ResetTransparency()
        {
        }

        /// <summary>
        /// Each Has property returns true, because every value in the struct always counts as
        /// specified, even when it is zero or empty.
        /// </summary>
        bool IShadow.HasTransparency
        {
            get
            {
                return true;
            }
        }

        void IShadow.ResetSize()
        {
        }
        
        bool IShadow.HasSize
        {
            get
            {
                return true;
            }
        }

        void IShadow.ResetDistance()
        {
        }

        bool IShadow.HasDistance
        {
            get
            {
                return true;
            }
        }

        void IShadow.ResetAngle()
        {
        }

        bool IShadow.HasAngle
        {
            get
            {
                return true;
            }
        }

        void IShadow.ResetColor()
        {
        }

        bool IShadow.HasColor
        {
            get
            {
                return true;
            }
        }
        #endregion
    }
}
