// Event args and handler delegates of C1.Win.Command that no file of the part declares, written
// from the code that raises and handles them: only the members it passes and reads.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.Command
{
    /// <summary>Where a command was invoked: the control and the point (client coordinates).</summary>
    public class ContextInfo
    {
        public ContextInfo(Control control, Point point)
        {
        }
    }

    public class ClickEventArgs : EventArgs
    {
        public static new readonly ClickEventArgs Empty = new ClickEventArgs(ClickSourceEnum.External, null, null);

        public ClickEventArgs(ClickSourceEnum source, C1CommandLink callerLink, ContextInfo contextInfo)
        {
        }
    }

    public delegate void ClickEventHandler(object sender, ClickEventArgs e);

    /// <summary>Raised by the holder after one of its commands ran its Click handlers.</summary>
    public class CommandClickEventArgs : EventArgs
    {
        public CommandClickEventArgs(C1Command command, ClickEventArgs clickEventArgs)
        {
        }
    }

    public delegate void CommandClickEventHandler(object sender, CommandClickEventArgs e);

    public class CheckedChangedEventArgs : EventArgs
    {
        public CheckedChangedEventArgs(bool newValue)
        {
            NewValue = newValue;
        }

        public bool NewValue { get; }
    }

    public delegate void CheckedChangedEventHandler(object sender, CheckedChangedEventArgs e);

    public class CommandLinkEventArgs : EventArgs
    {
        public CommandLinkEventArgs(C1CommandLink link)
        {
        }
    }

    public delegate void CommandLinkEventHandler(object sender, CommandLinkEventArgs e);

    public delegate void CommandStateQueryEventHandler(object sender, CommandStateQueryEventArgs e);

    public delegate void DropDownEventHandler(object sender, DropDownEventArgs e);

    public delegate void MeasureLinkEventHandler(object sender, MeasureLinkEventArgs e);

    public delegate void LayoutLinkEventHandler(object sender, LayoutLinkEventArgs e);

    public class DrawBarEventArgs : EventArgs
    {
        public DrawBarEventArgs(Graphics g, Rectangle bounds, object tag, bool done)
        {
            Done = done;
        }

        /// <summary>Set by a handler that painted the bar itself.</summary>
        public bool Done { get; set; }
    }

    public delegate void DrawBarEventHandler(object sender, DrawBarEventArgs e);

    public class DrawLinkEventArgs : EventArgs
    {
        public DrawLinkEventArgs(Graphics g, C1CommandLink link, Rectangle bounds, bool done)
        {
            Done = done;
        }

        /// <summary>Set by a handler that painted the link itself.</summary>
        public bool Done { get; set; }
    }

    public delegate void DrawLinkEventHandler(object sender, DrawLinkEventArgs e);

    public class CustomizeToolBarEventArgs : EventArgs
    {
        public CustomizeToolBarEventArgs(C1ToolBar toolBar)
        {
        }
    }

    public delegate void CustomizeToolBarEventHandler(object sender, CustomizeToolBarEventArgs e);

    public class CustomizeLinkEventArgs : EventArgs
    {
        public CustomizeLinkEventArgs(C1CommandLink link)
        {
        }
    }

    public delegate void CustomizeLinkEventHandler(object sender, CustomizeLinkEventArgs e);

    /// <summary>Raised before a tab page or a whole docking tab starts to float; Cancel keeps it docked.</summary>
    public class FloatingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public FloatingEventArgs(C1DockingTab dockingTab, C1DockingTabPage tabPage)
        {
        }

        /// <summary>Border style of the floating window; a handler may change it.</summary>
        public FormBorderStyle FormBorderStyle { get; set; } = FormBorderStyle.SizableToolWindow;

        public bool MaximizeBox { get; set; }
    }

    public class FloatingWindowCreatedEventArgs : EventArgs
    {
        public FloatingWindowCreatedEventArgs(Form form)
        {
        }
    }

    internal delegate void OwnerChangedHandler(object sender, EventArgs e);
}
