/// <summary>
/// Flow element with a settable label that accepts event data through Attach.
/// </summary>
internal interface ILabeled : IFlowElement
{
  string Label { get; set; }
  void Attach(EventData data);
}
