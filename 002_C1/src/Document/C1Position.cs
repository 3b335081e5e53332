/*
 * Holds a rectangle as four Unit values that are set only in the constructor. The abstract base
 * requires just Clone, and C1Position implements it by building a new instance from its own
 * fields.
 */
using System.ComponentModel;

namespace C1.Document
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class C1PositionBase
    {
        public abstract C1PositionBase Clone();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class C1Position : C1PositionBase
    {
        private Unit _x;
        private Unit _y;
        private Unit _width;
        private Unit _height;

        public C1Position(Unit x, Unit y, Unit width, Unit height)
        {
            _x = x;
            _y = y;
            _width = width;
            _height = height;
        }

        /// <summary>
        /// Returns a new C1Position with the same four values. Since no setters exist, the copy and
        /// the source keep reporting equal values.
        /// </summary>
        public override C1PositionBase Clone()
        {
            return new C1Position(_x, _y, _width, _height);
        }

        public Unit X
        {
            get { return _x; }
        }

        public Unit Y
        {
            get { return _y; }
        }

        public Unit Width
        {
            get { return _width; }
        }

        public Unit Height
        {
            get { return _height; }
        }
    }
}
