/*
 * Holds a document position and a scale as one value, which is set once through the constructor
 * and then only read.
 */
using System.Drawing;

namespace Evdania.Viewer
{
    internal struct DocumentPositionSize
    {
        private PointF docPosition;
        private float scale;

        public PointF DocPosition
        {
            get { return docPosition; }
        }

        public float DocScale
        {
            get { return scale; }
        }

        /// <summary>
        /// As a struct, its default value has its position at the origin and a scale of zero.
        /// </summary>
        public DocumentPositionSize(PointF docPosition, float scale)
        {
            this.docPosition = docPosition;
            this.scale = scale;
        }
    }
}
