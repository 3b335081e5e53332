using System.Windows;
using System.Windows.Interop;
using TaskDialog = System.Windows.Forms.TaskDialog;
using TaskDialogButton = System.Windows.Forms.TaskDialogButton;
using TaskDialogIcon = System.Windows.Forms.TaskDialogIcon;
using TaskDialogPage = System.Windows.Forms.TaskDialogPage;

namespace evdania.Hub.UI.Util;

/// <summary>
/// Shows the hub's messages as a Windows task dialog over the given window and returns the button
/// the user pressed.
/// </summary>
public static class HubDialogHelper
{
    public static TaskDialogButton ShowTaskDialog(string caption, string heading, string text, TaskDialogIcon icon,
        IEnumerable<TaskDialogButton> buttons, Window? owner)
    {
        var page = new TaskDialogPage { Caption = caption, Heading = heading, Text = text, Icon = icon };
        foreach (var button in buttons)
            page.Buttons.Add(button);
        return owner is null
            ? TaskDialog.ShowDialog(page)
            : TaskDialog.ShowDialog(new WindowInteropHelper(owner).Handle, page);
    }
}
