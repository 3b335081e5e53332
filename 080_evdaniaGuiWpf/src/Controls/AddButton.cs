/*
 * Defines a Button subclass that adds no members or behavior of its own.
 */
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Controls
{
  public class AddButton : Button
  {
  }
}
