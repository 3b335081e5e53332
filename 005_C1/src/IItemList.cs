/*
 * Labeled flow element holding a titled list of render elements, along with a settable depth and a
 * visibility flag.
 */
using System.Collections.Generic;

internal interface IItemList : ILabeled
{
  string Title { get; set; }
  List<RenderElement> Items { get; }
  int Depth { get; set; }
  bool IsVisible { get; set; }
  void AddItem(RenderElement item);
  void SetValue(string name, TextStyle style);
}
