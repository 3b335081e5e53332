using System.Windows;

namespace evdania.Hub.UI.Util;

/// <summary>Finds the screen edge the Windows taskbar sits at, from the work area of the primary screen.</summary>
public static class TaskbarLocator
{
    public enum TaskBarLocation
    {
        Top,
        Bottom,
        Left,
        Right
    }

    public static TaskBarLocation GetTaskBarLocation()
    {
        var workArea = SystemParameters.WorkArea;
        if (workArea.Top > 0) return TaskBarLocation.Top;
        if (workArea.Left > 0) return TaskBarLocation.Left;
        if (workArea.Right < SystemParameters.PrimaryScreenWidth) return TaskBarLocation.Right;
        return TaskBarLocation.Bottom;
    }
}
