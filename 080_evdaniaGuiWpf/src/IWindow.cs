/*
 * Minimal window contract: show, focus, activate, close, and load and close events.
 */
namespace evdania.Gui.Wpf;

public interface IWindow
{
    void Focus();

    void Close();

    event EventHandler? WindowLoaded;

    event EventHandler? WindowClosed;

    void Activate();

    void Show();
}
