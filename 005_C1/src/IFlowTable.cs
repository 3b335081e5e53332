/// <summary>
/// Flow element that exposes its table layout as a read-only FlowLayout.
/// </summary>
internal interface IFlowTable : IFlowElement
{
  FlowLayout TableLayout { get; }
}
