namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// ViewPort aware impersonation of IGraphArea.
    /// </summary>
    internal interface ISingleViewPortGraphArea : IGraphArea, IResizableArea
    {
        /// <summary>
        /// Each kind of IGraphArea has his own ViewPort by default. If there is no
        /// special ViewPort for GraphArea simply use ViewPort of ChartArea.
        /// </summary>
        IViewPort2D ViewPort { get; set; }
    }
}
