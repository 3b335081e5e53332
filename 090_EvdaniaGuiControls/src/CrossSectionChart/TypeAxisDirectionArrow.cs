namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// Its not a mistake that this structure is not named like TriState in
    /// .NET. It was a complete miracle if this structure were equal to
    /// System.Windows.Forms.ToolStripArrowDirection which actually were
    /// the case. But Microsoft must have slipped his mind. Because that
    /// structure was named oddly and should have same three values
    /// Left, Right, None. Even IntelliSense does not work within that enum.
    /// Odd. But we respect these changes. Aloha Microsoft :)
    /// </summary>
    internal enum TypeAxisDirectionArrow
    {
        /// <summary>
        /// None means no direction arrow is drawn. The other two values give the arrow direction
        /// along the axis.
        /// </summary>
        None,
        LeftToRight,
        RightToLeft
    }
}
