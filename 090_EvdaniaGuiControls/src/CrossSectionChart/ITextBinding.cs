using System.Drawing;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// Binding for text being output. For simplification there were just
    /// two methods of binding: vertically and horizontally. But actually they
    /// are not very flexible, moreover they are used very weirdly within
    /// VisualArea. Those methods of binding are not because of render method
    /// specifics -- it is simply illogical. I don't want simplified methods 
    /// back, I need more generic interface.
    /// </summary>
    internal interface ITextBinding
    {
        /// <summary>
        /// Device point the text is anchored to; the two alignments say which edge or centre of the
        /// text sits on it.
        /// </summary>
        Point Location { get;}
        /// <summary>
        /// Near, Center or Far relative to Location along the vertical direction.
        /// </summary>
        StringAlignment VerticalAlignment { get;}
        /// <summary>
        /// Near, Center or Far relative to Location along the horizontal direction.
        /// </summary>
        StringAlignment HorizontalAlignment { get;}
    }
}
