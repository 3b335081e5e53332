/*
 * Hosts a WinForms Control as a layout element and exposes it through IHostedControl, whose
 * members pass through to the inherited Control, Enabled and Visible. A style change reapplies the
 * style and refits the control. When the element is dirty, layout refits the control, takes on the
 * control's own size, and then runs the base layout.
 */
using C1.Framework;
using System.Drawing;
using System.Windows.Forms;

internal class HostedControlElement : ControlHostElement, IHostedControl
{
    #region public
    /// <summary>
    /// Always false, so this element reports no drop-down.
    /// </summary>
    public bool DroppedDown { get { return false; } }

    public void OnStyleChanged(StyleChangeSource source, StyleChangeArgs args)
    {
        ApplyStyle();
        UpdateControlBounds();
    }
    /// <summary>
    /// Processes all dirty items in this layout and re-positions elements, as necessary.
    /// </summary>
    /// <param name="graphics">The System.Drawing.Graphics used for measurements.</param>
    public override void Layout(Graphics graphics)
    {
        // A clean element keeps its current bounds and skips the base layout entirely.
        if (!IsDirty)
            return;
        UpdateControlBounds();
        // After the bounds update, the control's actual size wins. The element adopts it so that
        // the base layout measures what the control really occupies.
        if(Control.Height != Height || Control.Width != Width)
        {
            SetWidth(Control.Width);
            SetHeight(Control.Height);
        }
        base.Layout(graphics);
    }
    #endregion
    #region IHostedControl Members
    /// <summary>
    /// This property is write-only through the interface, and reads go through the inherited
    /// Control property.
    /// </summary>
    Control IHostedControl.Control
    {
        set { Control = value; }
    }
    bool IHostedControl.Enabled
    {
        get
        {
            return Enabled;
        }
        set
        {
            Enabled = value;
        }
    }

    bool IHostedControl.Visible
    {
        get
        {
            return Visible;
        }
        set
        {
            Visible = value;
        }
    }
    #endregion
}
