/*
 * Holds an immutable text anchor: a point together with the vertical and horizontal string
 * alignments to apply there, all fixed at construction.
 */
using System.Drawing;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    internal class TextBinding : ITextBinding
    {
        public TextBinding(Point location, StringAlignment verticalAlignment, StringAlignment horizontalAlignment)
        {
            Location = location;
            VerticalAlignment = verticalAlignment;
            HorizontalAlignment = horizontalAlignment;
        }

        public Point Location { get; }
        public StringAlignment VerticalAlignment { get; }
        public StringAlignment HorizontalAlignment { get; }
    }
}
