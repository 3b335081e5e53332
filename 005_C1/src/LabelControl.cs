/// <summary>
/// Holds a label string as a styled item; Reset, Arrange and Attach are empty, so it does no layout
/// or event handling.
/// </summary>
internal class LabelControl : StyledItem, ILabeled, IFlowElement
{
    private string label;

    /// <summary>
    /// Only options.Parent reaches the base constructor; other option values are not read here.
    /// </summary>
    internal LabelControl(object owner, ControlOptions options) : base(owner, options.Parent) { }

    public override void Reset() { }

    public override void Arrange(System.Drawing.RectangleF bounds) { }

    public void Attach(EventData data) { }

    /// <summary>
    /// Any value, null included, is stored and returned unchanged.
    /// </summary>
    public string Label
    {
        get
        {
            return this.label;
        }
        set
        {
            this.label = value;
        }
    }
}
