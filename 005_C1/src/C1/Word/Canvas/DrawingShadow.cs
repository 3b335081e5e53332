/*
 * Holds the shadow settings of one DrawingShape: type, opacity, origin, offset, color and
 * highlight. For the Double type it can also hold a second shadow, which is created lazily on
 * first read. CloneForShape copies every setting onto a new instance bound to another shape.
 */
using System.Drawing;

namespace C1.Word.Canvas
{
    public class DrawingShadow
    {
        #region Private Members
        private DrawingShape owner;
        private ShadowType shadowType;
        private float opacity;
        private Point origin;
        private Size offset;
        private Color color;
        private int highlight;
        private DrawingShadow secondShadow;
        #endregion

        #region Constructors
        internal DrawingShadow(DrawingShape shape)
        {
            // The default color has alpha 0, so it is fully transparent whatever its RGB parts.
            color = Color.FromArgb(0,255,255,255);
            // Opacity starts at 0.5; the setter stores any float unchanged.
            opacity = 0.5f;
            owner = shape;
        }
        #endregion

        #region Public Properties

        public ShadowType ShadowType
        {
            get { return shadowType; }
            set { shadowType = value; }
        }

        public float Opacity
        {
            get { return opacity; }
            set
            {
                opacity = value;
            }
        }

        public Point Origin
        {
            get { return origin; }
            set { origin = value; }
        }

        public Size Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public int Highlight
        {
            get { return highlight; }
            set { highlight = value; }
        }

        /// <summary>
        /// Returns null for every type except Double. For Double, the first read creates the second
        /// shadow and later reads return that same instance, which also survives switching the type
        /// away from Double and back.
        /// </summary>
        public DrawingShadow TwoShadow
        {
            get
            {
                if (shadowType != ShadowType.Double)
                {
                    return null;
                }
                if (secondShadow == null)
                {
                    // The second shadow starts with constructor defaults, not with this shadow's
                    // values.
                    secondShadow = new DrawingShadow(OwnerShape);
                }
                return secondShadow;
            }
        }
        #endregion

        #region Internal Properties

        internal DrawingShape OwnerShape
        {
            get { return owner; }
        }
        #endregion
        #region private && internal
        internal DrawingShadow CloneForShape(DrawingShape owner)
        {
            // MemberwiseClone copies the fields shallowly, so the clone and this shadow share one
            // secondShadow instance if it already exists.
            DrawingShadow ret = (DrawingShadow)MemberwiseClone();
            // Points the copy at the new shape; without this line OwnerShape would still be the
            // source shape.
            ret.owner = owner;
            return ret;
        }
        internal void ApplyFillFormat(RtfReader reader)
        {
        }
        internal void ApplyLineFormat(RtfWriter writer)
        {
        }
        #endregion
    }
}
