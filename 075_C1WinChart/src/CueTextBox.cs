/*
 * A toolbar text box that shows grey placeholder text while empty by sending the Win32
 * EM_SETCUEBANNER message to its hosted edit control. The text is sent when CueText is set, and
 * sent again each time the native handle is created, because the banner lives in that native
 * control.
 */
using C1.Win.Chart.Toolbar;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
class CueTextBox : System.Windows.Forms.ToolStripTextBox
{
    [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    private static extern int SendMessage(System.IntPtr hWnd, int wMsg, int wParam, string lParam);

    private const int EM_SETCUEBANNER = 0x1501;

    public CueTextBox() : base()
    {
        Control.HandleCreated += OnControlHandleCreated;
    }

    void OnControlHandleCreated(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(_cueBanner))
        {
            UpdateCUEBanner();
        }
    }

    private string _cueBanner;
    public string CueText
    {
        get { return _cueBanner; }
        set
        {
            _cueBanner = value;
            UpdateCUEBanner();
        }
    }

    void UpdateCUEBanner()
    {
        // A wParam of 0 means the cue is hidden once the box has focus and shown only while it is
        // empty and unfocused.
        SendMessage(Control.Handle, EM_SETCUEBANNER, 0, _cueBanner);
    }
}
