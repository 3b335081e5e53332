/// <summary>
/// Flow element that exposes a read-only cell element as its caption.
/// </summary>
internal interface ICaptioned : IFlowElement
{
  ICellElement Caption { get; }
}
