/*
 * Window-like view model contract used by window lists: title, state, visibility, lifecycle
 * events, show, focus and close commands, and a window id.
 */
namespace evdania.Gui.Wpf;

using System;
using System.Windows;

public interface IViewModelForFensterliste
{
    string Titel { get; }

    bool IsEnabled { get; set; }

    WindowState WindowState { get; set; }

    Visibility Visibility { get; set; }

    event EventHandler WindowClosed;

    event EventHandler TitelChanged;

    event EventHandler WindowLoaded;

    void Close();

    void Focus();

    void Activate();

    void Show();

    string GetFensterId();

    bool IsWpfWindow { get; }
}
