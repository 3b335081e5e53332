/*
 * Contract for interactive point picking: results arrive through the callback, and the cursor
 * action lets the caller change its cursor in the meantime.
 */
using System.Windows.Input;

namespace evdania.Gui.Wpf;

public interface IPickCoordinates
{
    void PickCoordinates(double? startX, double? startY, Action<double, double> callback, Action<Cursor> cursorAction, string objectDescription, IViewModelForFensterliste? vm = null);
}
