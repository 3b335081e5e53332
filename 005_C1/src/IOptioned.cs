/// <summary>
/// Flow element that exposes its item options through a read-only property.
/// </summary>
internal interface IOptioned : IFlowElement
{
  ItemOptions Options { get; }
}
