using System.Drawing;
using C1.Util;

/// <summary>
/// Interface for contents providing rendering of flow.
/// </summary>
internal interface IFlowElement
{
  void Reset();
  void Arrange(RectangleF bounds);
  IFlowRendering FlowRendering { get; }
  TextStyle Parent { get; }
}
