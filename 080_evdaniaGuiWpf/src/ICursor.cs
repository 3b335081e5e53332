/*
 * Lets a view model own the cursor; SelectCoordinatesButton sets it during picking.
 */
namespace evdania.Gui.Wpf;

using System.Windows.Input;

internal interface ICursor
{
    Cursor Cursor { get; set; }
}
