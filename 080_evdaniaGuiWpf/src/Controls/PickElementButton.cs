/*
 * Button subclass that adds no members and behaves like a standard WPF Button.
 */
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Controls;

public class PickElementButton : Button
{
}
