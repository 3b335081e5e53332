/*
 * Places a flat 21-pixel button inside a tool strip text box, docked to the right of the hosted
 * text box. Button clicks go first to a virtual hook and then to the ButtonClicked event. The
 * button image is read from an embedded resource, trying the runtime type's assembly and then its
 * immediate base type's assembly. The button is visible only while the control is enabled.
 */
using System.Runtime.InteropServices;

namespace Evdania.Gui.Controls;

public class ButtonTextBox : ToolStripTextBox
{
    private readonly ButtonX _button;

    [DllImport("user32.dll")]
    private static extern nint SendMessage(nint hWnd, int msg, nint wp, nint lp);

    public event EventHandler ButtonClicked;

    public ButtonTextBox()
    {
        _button = new();
        _button.Dock = DockStyle.Right;
        _button.BackColor = System.Drawing.SystemColors.Window;
        _button.Width = 21;
        _button.FlatStyle = FlatStyle.Flat; // Fjerner knappens 3D-effekt
        _button.Click += _button_Click;
        _button.Image = ReadBitmapFromAssemblyHierarchy(GetType(), "Evdania.Gui.Controls.Properties.ImageX.png");
        Control.Controls.Add(_button);

        try
        {
            // The button width goes into the high 16 bits of the last argument (21 << 16 =
            // 1376256). Reading Handle can create the window, and any exception is swallowed so
            // construction still completes.
            SendMessage(TextBox.Handle, 0xd3, 0x2, _button.Width << 16);
        }
        catch
        {
            // ignored
        }
    }

    private void _button_Click(object? sender, EventArgs e)
    {
        // Overrides in subclasses run before event subscribers are notified.
        OnButtonClicked();
        ButtonClicked?.Invoke(this, new());
    }

    protected override void OnEnabledChanged(EventArgs e)
    {
        base.OnEnabledChanged(e);
        _button.Visible = Enabled;
    }

    protected virtual void OnButtonClicked()
    {
    }

    private System.Drawing.Bitmap? ReadBitmapFromAssemblyHierarchy(Type type, string bitmapName)
    {
        if (string.IsNullOrEmpty(bitmapName))
        {
            return null;
        }

        var bitmap = ReadBitmapFromAssembly(type.Assembly, bitmapName);
        if (bitmap is null && type.BaseType is not null)
        {
            bitmap = ReadBitmapFromAssembly(type.BaseType.Assembly, bitmapName);
        }

        return bitmap;
    }

    private System.Drawing.Bitmap? ReadBitmapFromAssembly(System.Reflection.Assembly assembly, string bitmapName)
    {
        using var stream = assembly.GetManifestResourceStream(bitmapName);
        if (stream is null)
        {
            return null;
        }

        using var original = new System.Drawing.Bitmap(stream);
        // Copying the bitmap detaches it from the stream, which is disposed when this method
        // returns.
        return new(original);
    }
}
