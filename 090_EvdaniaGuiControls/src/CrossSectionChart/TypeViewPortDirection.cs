namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// Direction of ViewPort. Used to distinguish Y-Coordinate. Simple adding or
    /// subtracting 
    /// </summary>
    internal enum TypeViewPortDirection
    {
        /// <summary>
        /// Forward keeps the device direction the same as the physical one; Reverse flips it, as
        /// needed for screen Y.
        /// </summary>
        Forward,
        Reverse
    }
}
