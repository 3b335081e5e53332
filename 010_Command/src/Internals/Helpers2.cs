// Helpers of the command part that no file declares, written from their callers: the embedded
// images and fore-colour defaults (ColorDefaults), the visual style and image helpers of the bar
// renderer (ImageHelper), DPI scaling of saved docking layouts (ControlLayoutHelper) and the
// window-animation check (AnimationHelper).
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace C1.Win.Command
{
    internal static class ColorDefaults
    {
        /// <summary>An image of the assembly's resources by its file name (null when there is none).</summary>
        internal static Image LoadImage(string name)
        {
            return Properties.Resources.ResourceManager.GetObject(name, Properties.Resources.Culture) as Image;
        }

        /// <summary>The control's fore colour was set (it doesn't come from its parent or the default).</summary>
        internal static bool ShouldSerializeForeColor(Control control)
        {
            if (control == null)
                return false;
            MethodInfo m = typeof(Control).GetMethod("ShouldSerializeForeColor", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return m != null && (bool)m.Invoke(control, null);
        }
    }

    internal static class ImageHelper
    {
        /// <summary>The visual style descriptor of a bar.</summary>
        internal static VisualStyleDescriptor VS(object bar) => (bar as IC1StyledControl)?.StyleDescriptor;

        /// <summary>The image with its transparent colour applied, centred and cropped into the rectangle.</summary>
        internal static Image GetImage(Image image, Color transparentColor, ref Rectangle rect)
        {
            return image == null ? null : ImageStore.GetImage(image, transparentColor, Color.Empty, ref rect);
        }

        /// <summary>A link's image for a 16-pixel icon cell.</summary>
        internal static Image GetIcons16Image(Image image, Color transparentColor, ref Rectangle rect) => GetImage(image, transparentColor, ref rect);
    }

    /// <summary>
    /// Scales sizes and positions between the current DPI of a control's form and the 96 DPI a
    /// layout is saved in, and keeps the scale factor a docking tab was scaled by.
    /// </summary>
    internal static class ControlLayoutHelper
    {
        internal static readonly object SyncRoot = new object();

        private static float Factor(Control control)
        {
            for (Control c = control; c != null; c = c.Parent)
                if (c is DockingHostPanel panel && panel.ScaleRatio > 0)
                    return panel.ScaleRatio;
            return 1f;
        }

        /// <summary>Makes the form's controls exist, so their scale factors are known.</summary>
        internal static void Prepare(Form form) => form?.CreateControl();

        internal static void ApplyScale(Control control, SizeF factor)
        {
            if (control is DockingHostPanel panel)
                panel.ScaleRatio *= factor.Width;
        }

        internal static int ScaleValue(Control control, int value) => (int)Math.Round(value * Factor(control));
        internal static int UnscaleValue(Control control, int value) => (int)Math.Round(value / Factor(control));
        internal static Size ScaleSize(Control control, Size size) => new Size(ScaleValue(control, size.Width), ScaleValue(control, size.Height));
        internal static Size UnscaleSize(Control control, Size size) => new Size(UnscaleValue(control, size.Width), UnscaleValue(control, size.Height));
        internal static Point ScalePoint(Control control, Point p) => new Point(ScaleValue(control, p.X), ScaleValue(control, p.Y));
        internal static Point UnscalePoint(Control control, Point p) => new Point(UnscaleValue(control, p.X), UnscaleValue(control, p.Y));
        internal static Rectangle UnscaleRectangle(Control control, Rectangle r) => new Rectangle(UnscalePoint(control, r.Location), UnscaleSize(control, r.Size));
    }

    /// <summary>Window animation: desktop composition exists only on Windows (not under Mono).</summary>
    internal static class AnimationHelper
    {
        internal static bool IsCompositionEnabled() => false;

        /// <summary>Animations are on (the system's setting).</summary>
        internal static bool p_a => SystemInformation.IsMenuAnimationEnabled;

        /// <summary>A short slide is wanted (composition on).</summary>
        internal static bool m_a() => IsCompositionEnabled();
    }
}

namespace C1.Win.Command
{
    /// <summary>
    /// The DPI of a control's display. Control.DeviceDpi exists only in the Windows .NET Framework
    /// (4.7 and later), not in Mono's Windows Forms: there the screen's DPI is read from a graphics.
    /// </summary>
    internal static class DpiHelper
    {
        private static readonly System.Reflection.PropertyInfo s_deviceDpi = typeof(Control).GetProperty("DeviceDpi");

        internal static int Dpi(Control control)
        {
            if (control != null && s_deviceDpi != null)
                return (int)s_deviceDpi.GetValue(control, null);
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                return (int)Math.Round(g.DpiX);
        }
    }
}
