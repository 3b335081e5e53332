/*
 * Hosts a control inside a Panel that is created on first use and disposed along with this
 * element. ApplyStyle copies the control's enabled state into the control and its colors into the
 * element's style.
 */
#nullable disable
using System;
using System.Windows.Forms;
using C1.Framework;

internal class ControlPanelHost : ControlHostElement, IDisposable
{
    public ControlPanelHost()
    {
        Style = new Style();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing && _hostPanel != null)
        {
            _hostPanel.Dispose();
            _hostPanel = null;
        }
    }

    Control _hostPanel;
    /// <summary>
    /// Created on first access with Tag pointing back to this host; an access after Dispose creates
    /// a new panel.
    /// </summary>
    protected override Control HostPanel
    {
        get
        {
            if (_hostPanel == null)
            {
                _hostPanel = new Panel() { Tag = this, Margin = Padding.Empty };
            }
            return _hostPanel;
        }
    }

    /// <summary>
    /// Colors flow from the control to the style, not the other way.
    /// </summary>
    public override void ApplyStyle()
    {
        if (Control != null)
        {
            Control.Enabled = IsEnabled;
            Style.ForeColor = Control.ForeColor;
            Style.BackColor = Control.BackColor;
        }
    }
}
