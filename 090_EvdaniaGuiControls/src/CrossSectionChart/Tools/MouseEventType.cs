namespace Evdania.Gui.Controls.CrossSectionChart.Tools
{
    /// <summary>
    /// Kinds of mouse event forwarded from the chart. MouseUpDown covers both pressing and
    /// releasing; Unknown is the default value.
    /// </summary>
    public enum MouseEventType
    {
        /// <summary>
        /// Unknown event type
        /// </summary>
        Unknown,
   
        /// <summary>
        /// Mouse wheel event
        /// </summary>
        Wheel,

        /// <summary>
        /// Mouse click event
        /// </summary>
        Click,

        /// <summary>
        /// Mouse double click
        /// </summary>
        DoubleClick,

        /// <summary>
        /// Mouse pressing
        /// </summary>
        MouseUpDown
    }
}
