/*
 * Plain Button subclass that adds no behavior; its constructor is empty.
 */
using System.Windows;
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Controls
{
    internal class DeleteButton : System.Windows.Controls.Button
    {
        public DeleteButton()
        {
        }
    }
}
