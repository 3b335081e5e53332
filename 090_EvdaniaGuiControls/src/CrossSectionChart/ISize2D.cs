namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary> Specifies a size within 2D space </summary>
    internal interface ISize2D
    {
        /// <summary> Size of a diagram along x direction </summary>
        double SizeX { get; set; }
        /// <summary> Size of a diagram along y direction </summary>
        double SizeY { get; set; }
    }
}
