/*
 * Flow element that exposes a list of render elements through a read-only property.
 */
using System.Collections.Generic;

internal interface IItemContainer : IFlowElement
{
  List<RenderElement> Items { get; }
}
