/*
 * Customizes the XView used inside drop-down popups: mouse-inside testing that counts child
 * windows, wheel events bubbled up the element tree, and mouse-up ignored after disposal.
 */
using System;
using System.Windows.Forms;
using C1.Framework;
using C1.Util.Win;
using C1.Win.Input.Base.Editors;
using C1.Win.Accessibility;
using System.Windows.Automation.Provider;
using C1.Framework.Extension;
using C1.Win.Input.Base.Views;

internal class DropDownView : XView
{
    internal DropDownPanelBase Host { get; set; }

    protected override bool IsMouseInsideXView()
    {
        IntPtr hWnd = Win32.WindowFromPoint(new Win32.POINT(Control.MousePosition));
        IntPtr Handle = base.Handle;
        // Climbing parents from the window under the cursor reaches this view's handle only if the
        // cursor is over the view or one of its child windows.
        while (hWnd != IntPtr.Zero && hWnd != Handle)
            hWnd = Win32.GetParent(hWnd);
        return hWnd != IntPtr.Zero;
    }

    protected override void OnMouseWheel(MouseEventArgs a)
    {
        for (Element current = HitTest(a.Location); current != null; current = current.Parent)
        {
            // The first enabled element, from the hit one upward, that handles the wheel stops
            // bubbling and marks the event handled.
            if (current.Enabled && current.OnMouseWheel(a))
            {
                HandledMouseEventArgs e = a as HandledMouseEventArgs;
                if (e != null)
                {
                    e.Handled = true;
                }
                return;
            }
        }
        base.OnMouseWheel(a);
    }

    protected override void OnMouseUp(MouseEventArgs a)
    {
        if (!IsDisposed)
        {
            base.OnMouseUp(a);
        }
    }
}
