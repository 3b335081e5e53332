/// <summary>
/// Flow element that exposes its item style through a read-only property.
/// </summary>
internal interface IStyled : IFlowElement
{
  ItemStyle Style { get; }
}
